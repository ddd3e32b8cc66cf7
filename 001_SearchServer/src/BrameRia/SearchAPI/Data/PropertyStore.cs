using System;
using System.Xml;
using System.Collections;

namespace  BrameRia.SearchAPI.Data
{


/// <summary>
		/// The class holds the _g10_props in an internal data structure.
		/// </summary>
   	/// <remarks>
		/// <p>
      /// The Class holds the Information in a _g10_props node in an
      /// internal data structure. The information is stored for each HDL
      /// in an internal object. For the stored HDLs an indexing is available.
		/// </p> 
	  /// </remarks>

	public class PropertyStore
		{ 
         /// <summary>
         /// The current amount of element in this property object.
         /// If the properties are new for an element is counted one.
         /// </summary>
      private int groupCount;



      /// <summary>
      /// This is the main container to stored the property nodes and 
      /// hold them connected over the HDL.
      /// </summary>
      /// <remarks>
      /// <p>
      /// This is the main container for hold the created <see cref="PropertyEntry"/>
      /// lists and hold them connected over the HDL.
      /// </p>
      /// </remarks>
      public SortedList entries = new SortedList();

            
      /// <summary>
      /// Constructor function to be called upon instantiation.
      /// </summary>
      public PropertyStore()
         {

         // clears the used object
         entries.Clear();

         // init the counter
         groupCount = 0;

         } // PropertyStore





      /// <summary>
      /// Function to reset the class.
      /// </summary>
		/// <remarks>
		/// <p>
		/// Clears the internal objects and reset the counter
		/// </p>
		/// </remarks>
      public  void Clear()
         {

         // Clear and the constructor leave groupCount at zero to match the empty list; AddGroup
         // keeps it equal to entries.Count.
         entries.Clear();


         // reset the counter
         groupCount = 0;

         } // Clear


      /// <summary>
      /// Function to add new properties
		/// </summary>
		/// <remarks>
		/// <p>
		/// Stores the name and the text of each child of the given node under the HDL.
		/// </p>
		/// </remarks>
      public void AddGroup(string hdl, string xml)
         {

            // create a new xml document 
            XmlDocument document = new XmlDocument();

            // load the xml _g10_result 
            document.LoadXml(xml);

            // get the root of the _g10_result_node
            XmlNode propsNode = document.DocumentElement;
            // Malformed xml makes LoadXml throw XmlException before anything is stored. root walks
            // the children of the props node by NextSibling and is read only inside the loop, so a
            // props node with no children leaves it null and unused.
            XmlNode root = propsNode.FirstChild;

            // The list is built in full before it is stored under hdl. If hdl is already a key,
            // SortedList.Add throws ArgumentException, the list is dropped and the store stays
            // unchanged.
            ArrayList groupEntries = new ArrayList();

            // Runs once per child node, text and comment nodes included, so every child gives one
            // entry in document order. The condition below is always true here, so root always
            // moves on; after the last child it is null but never read again.
            for(int i = 0; i <= propsNode.ChildNodes.Count - 1; i++)
               {
               PropertyEntry entry;

               entry = default(PropertyEntry);
                  
               entry.Name = root.Name;
               // InnerText joins the text of all descendants, so a nested child yields one flat
               // string.
               entry.Value = root.InnerText;
               
               // si we are the root get the next one
               if ( i < propsNode.ChildNodes.Count)
                    root = root.NextSibling;

               // cache the result 
               groupEntries.Add(entry);
               } // for ...

               // add the fields for the HDL
               entries.Add(  hdl, groupEntries);

                // adjust the HDL counter
                groupCount = entries.Count;


         }




      // ------------ local structure used in the property store


      /// <summary>
      /// This structure is used to hold the fields in the sorted list.
      /// </summary>
      /// <remarks>
      /// <p>
      /// This structure is used to hold the fields in the sorted list.
      /// It stores the property title and the property value.
      /// The structure give a record like attitude to the
      /// SortedList structure.
      /// </p>
      /// </remarks>
      public struct PropertyEntry
      {
            /// <summary>
            ///  Is used to store the name of the property.
            /// </summary>
            private string _name;
            

            /// <summary>
            /// It contains the very information returned for a _g10_property.
            /// </summary>
            private string _value;



            public string Name
               {
               get
                  {
                  return _name;
                  }
               set
                  {
                  _name = value;
                  }
               } 



            public string Value
               {
               get
                  {
                  return _value;
                  }
               set
                  {
                  _value = value;
                  }
               } 
         } //  PropertyEntry
      } // class PropertyStore
} // namespace
