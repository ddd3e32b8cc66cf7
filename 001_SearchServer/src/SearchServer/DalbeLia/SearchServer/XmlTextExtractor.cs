using System;
using System.Text;
using System.Xml;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The text of an XML document, one line per text node.
	/// </summary>
	public class XmlTextExtractor
	{
		public static string ExtractDocumentText(XmlDocument doc, bool withoutProperties)
		{
			StringBuilder text = new StringBuilder();
			AppendText(doc.DocumentElement, withoutProperties, text);
			return text.ToString();
		}

		private static void AppendText(XmlNode node, bool withoutProperties, StringBuilder text)
		{
			if (withoutProperties && node.Name == "_g10_props")
			{
				return;
			}
			if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
			{
				text.Append(node.Value + "\n");
				return;
			}
			for (int i = 0; i < node.ChildNodes.Count; i++)
			{
				AppendText(node.ChildNodes[i], withoutProperties, text);
			}
		}
	}
}
