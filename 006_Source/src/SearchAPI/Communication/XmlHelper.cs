using System;
using System.Xml;

namespace BrameRia.SearchAPI.Communication
	{
	/// <summary>
   /// This class provides methods for handling xml strings.
	/// </summary>
	public class XmlHelper
		{
		
      /// <summary>
      /// Selects the first node named via the path and returns its inner text,
      /// which holds the text of all its child nodes.
      /// </summary>
      /// <param name="document">The XML document containing the passed node</param>
      /// <param name="node">The node to to be queried</param>
      /// <param name="path">The path to select the node</param>
      /// <returns>
      /// <p>Returns the inner text of the selected node.</p>
      /// <p>If the node does not exist, null will be returned.</p>
      /// </returns>
      /// <seealso cref="SelectInnerXml(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      /// <seealso cref="SelectOuterXml(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      static public string SelectInnerText(XmlDocument document, XmlNode node, string
      path)
			{
         // path is an XPath expression evaluated against node, so a relative path starts at node.
         // With several matches only the first in document order is used. An invalid expression
         // throws XPathException.
         XmlNode selectedNode = node.SelectSingleNode(path);
         // null means no match, while a matching but empty node returns "", so callers can tell
         // the two apart.
         if (selectedNode == null ) return null;
         return selectedNode.InnerText;
         
      } // SelectInnerText


      /// <summary>
      /// Selects the first node named via the path and returns the markup
      /// of its child nodes.
      /// </summary>
      /// <param name="document">The XML document containing the passed node</param>
      /// <param name="node">The node to to be queried</param>
      /// <param name="path">The path to select the node</param>
      /// <returns>
      /// <p>Returns the inner XML of the selected node.</p>
      /// <p>If the node does not exist, null will be returned.</p>
      /// </returns>
      /// <seealso cref="SelectInnerText(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      /// <seealso cref="SelectOuterXml(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      static public string SelectInnerXml(XmlDocument document, XmlNode node, string
      path)
			{
         XmlNode selectedNode = node.SelectSingleNode(path);
         if (selectedNode == null ) return null;
         // InnerXml gives the children's markup without the node's own tags.
         return selectedNode.InnerXml;
      } // SelectInnerXml



      /// <summary>
      /// Selects the first node named via the path and returns the markup
      /// of the node itself and its child nodes.
      /// </summary>
      /// <param name="document">The XML document containing the passed node</param>
      /// <param name="node">The node to to be queried</param>
      /// <param name="path">The path to select the node</param>
      /// <returns>
      /// <p>Returns the outer XML of the selected node.</p>
      /// <p>If the node does not exist, null will be returned.</p>
      /// </returns>
      /// <seealso cref="SelectInnerText(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      /// <seealso cref="SelectInnerXml(System.Xml.XmlDocument,System.Xml.XmlNode,System.String)"/>
      static public string SelectOuterXml(XmlDocument document, XmlNode node,
         string path)
			{
         XmlNode selectedNode = node.SelectSingleNode(path);
         if (selectedNode == null ) return null;
         // OuterXml includes the node's own tags and attributes.
         return selectedNode.OuterXml;
      } // SelectOuterXml



		} //  class XmlHelper
	} // namespace BrameRia
