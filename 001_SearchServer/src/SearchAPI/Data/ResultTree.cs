using System;
using System.Xml;
using System.Collections;


namespace BrameRia.SearchAPI.Data
{
    /// <summary>
    /// This Class holds the Information in a _g10_result in an internal structure.
    /// </summary>
    /// <remarks>
    /// <p>
    /// This Class holds the Information in a _g10_result in an internal structure.
    /// The _g10_props are hold by an internal object. The fields of each
    /// record are stored in an ArrayList.
    /// </p>
    /// <p>
    /// The indexing is done via the field number.
    /// </p>
    /// </remarks>
    public class ResultTree
    {
        /// <summary>
        /// Is the namespace prefix used by the SearchServer
        /// </summary>
        private const string Prefix = "_g10";

        /// <summary>
        /// Count for the number of the inserted nested records
        /// </summary>
        private int recordCounter;

        /// <summary>
        /// Count for the number of inserted fields.
        /// </summary>
        private int fieldNumber;

        /// <summary>
        /// Total amount of fields in all records
        /// </summary>
        private int fieldCount;

        /// <summary>
        /// Key of the last stored record
        /// </summary>
        protected int lastGroupKey;

        /// <summary>
        /// Is used to find the fields of the nested structure.
        /// </summary>
        /// <remarks>
        /// <p>
        /// Each element is a RowRef that holds the record and the position
        /// of a field in that record.
        /// This implements a count independent access strategy.
        /// </p>
        /// </remarks>
        private ArrayList fieldIndex = new ArrayList();

    




        /// <summary>
        /// Is a object of the type PropertyStore
        /// </summary>
        /// <remarks>
        /// <p>
        /// Is a object of the type PropertyStore and used for the
        /// additional information in a _g10_props element if there is one.
        /// </p>
        /// </remarks>
        public PropertyStore Properties = new PropertyStore();


        /// <summary>
        /// Sorted list used to store the nodes of the XML.
        /// </summary>
        /// <remarks>
        /// <p>
        /// Sorted list used to store the nodes of the XML.
        /// Each element of the list contains an ArrayList
        /// This implements a count independent access strategy.
        /// </p>
        /// </remarks>
        private SortedList records = new SortedList();


        /// <summary>
        ///  Constructor of the class
        /// </summary>
        public ResultTree()
        {


            Initialize();


        } // ResultTree

        

        /// <summary>
        /// Intialises and clears the variables.
        /// </summary>
        private void Initialize()
        {
            // clears the used array
            records.Clear();

            // init the property class
            Properties.Clear();

            // destory the array list
            fieldIndex.Clear();

            // reset the counters
            lastGroupKey = 0;
            // Counters restart together with the lists. Field numbers must again begin at 1 and
            // record keys at 0, or the getters' lookups would point past the new data.
            fieldNumber = 0;
            fieldCount = 0;
            recordCounter = 0;
            lastGroupKey = 0;


        } // Initialize


        /// <summary>
        /// This function eases filling the structure manualy
        /// </summary>
		/// <param name="xml">
		/// result set to be analyzed
		/// </param>
        public void LoadXml(string xml)
        {
            // An empty string keeps the previous tree untouched. Any other input clears the tree
            // first, so malformed XML leaves it empty after LoadXml throws XmlException.
            if (xml != "")
            {
                // Intialises and clears the variables.
                Initialize();

                // create a new xml document
                XmlDocument document = new XmlDocument();

                // load the xml _g10_result
                document.LoadXml(xml);

                // get the root of the _g10_result_node
                XmlNode rootNode = document.DocumentElement;

                // build records to have a nested structure;
                recordCounter = 0;

                // The root becomes record key 0 with parent and position -1, so a root group's
                // header Key reads "-1.-1"; its fields get RecordIndex 0.
                BuildRecord(document, rootNode, -1, -1, 0, 0);
            }
        } // LoadXml


		/// <summary>
		/// function to build the record
		/// </summary>
		private void BuildRecord(XmlDocument document, XmlNode node, int
		parentRecord, int position, int recordIndex, int depth)
			{
				XmlNode child = null;
				bool isGroup = false;
				int level = depth;
				string hdl = "";

				level = level + 1;

				// Taken before any child raises recordCounter, so this call keeps the key its
				// caller assigned. Keys are given in pre-order: root 0, first nested record 1,
				// that record's own nested record 2, the root's next nested record 3. Every key is
				// unique, so records.Add never meets a duplicate.
				int recordKey = recordCounter;

				ArrayList fields = new ArrayList();


				RowRef reference = default(RowRef);

				// Slot 0 holds an empty RowRef, so that fieldIndex[n] is the field numbered n; the
				// getters reject 0 and start at 1.
				if (fieldIndex.Count <= 0)
					fieldIndex.Add(reference);

				ResultRow row;
				row = default(ResultRow);

				// Reset replaces the null strings of default with empty ones and sets Key to -1
				// and Kind to Unknown.
				row.Reset();

				// check if we have any child nodes at all?
				int count = node.ChildNodes.Count;

        // if we have more than one child node we have to explore it
				if (count > 1)
				{

         
					// if this is not the root node
					row.Key = parentRecord.ToString() + "."
						+ position.ToString();

					row.IsGroup = true;

          // check if the node has and attribute
          if ( node.Attributes.Count > 1)
          {

            int type = - 1;

            // Attributes are read only when there are at least two. Hdl, Fhdl and Type must then
            // all be present, since a missing one gives a null node and a NullReferenceException.
            // Type must also be an integer, or Convert.ToInt32 throws FormatException.
            row.Hdl = node.Attributes.GetNamedItem("Hdl").InnerText;
            hdl =  row.Hdl;

            row.Fhdl = node.Attributes.GetNamedItem("Fhdl").InnerText;
            type = Convert.ToInt32(node.Attributes.GetNamedItem("Type").InnerText);
  
             // Only 0 to 7 and 10 have a case; every other number becomes Unknown.
             switch (type)
                {
                    case  0 :                             
                        row.Kind = ValueKind.Type0;
                        break;
                    case  1 :                        
                        row.Kind = ValueKind.Type1;
                        break;
                    case  2 :                      
                        row.Kind = ValueKind.Type2;
                        break;
                    case  3:                           
                        row.Kind = ValueKind.Type3;
                        break;
                    case  4 :                   
                        row.Kind = ValueKind.Type4;
                        break ;
                    case  5 :                       
                        row.Kind = ValueKind.Type5;
                        break;
                    case  6 :                       
                        row.Kind = ValueKind.Type6;
                        break;
                    case  7 :                         
                        row.Kind = ValueKind.Type7;
                        break;
                    case  10 :                      
                        row.Kind = ValueKind.Type10;
                        break;
                    default:                      
                        row.Kind = ValueKind.Unknown;
                        break;
                }

          }
            else
            {
                // With fewer than two attributes the group has no handle, and any _g10_props it
                // holds is filed under the empty key.
                row.Hdl = "";
                row.Fhdl = "";
                
                row.Kind = ValueKind.Unknown;
            }


				} // if ( count > 1 )

				else if ( count == 1 ) // we have a single node
				{
				// this is a leave
				if (node.FirstChild.NodeType ==
				System.Xml.XmlNodeType.Element )
					{
					// A single element child still makes a nested group; a single text child makes
					// a plain value header with Key -1. With no children at all, neither branch
					// runs and the Reset defaults stay.
					row.Key = parentRecord.ToString() + "." +
						position.ToString();

					row.IsGroup = true;

					row.Hdl = "";
                    

					}
				else
					{
					row.Key = "-1";
					row.IsGroup = false;
					row.Hdl = "";

					}

				}


				child = node.FirstChild;

				row.Name = node.Name;


				row.Value = "";

				// The header sits at depth and its fields one level below. Number takes the
				// current count without raising it, so the header gets no field number of its own.
				row.Level = level - 1;
				row.Number = fieldNumber;

				// die Records koennen einfach abgelegt werden
				fields.Add(row);


				// fields.Add stored a boxed copy of the struct, so clearing the local here leaves
				// the stored header intact. Reset does not clear Level or Number; every stored row
				// sets both itself.
				row.Reset();
				
                
                
                // Counts only children that are not _g10_props, so the first real child gets
                // position 0 and list index 1, index 0 being the header.
                int childPosition = - 1;
				for (int count2 = 0; count2 < count; count2++)
					{
					// just skip any properties ...
					if ( child.Name == "_g10_props" )
                    {                                                

                       // add some additional information to the property store
                       Properties.AddGroup( hdl , child.OuterXml);
                    
                        // Moves past the props child. It was filed in Properties under this
                        // record's hdl and takes no position, field number or fieldIndex slot. A
                        // second filing under the same hdl, the empty one included, throws
                        // ArgumentException from SortedList.Add.
                        child = child.NextSibling;          
                    }
					else
						{

						
						childPosition = childPosition + 1;

						// A child is a group when it has several child nodes or one element child;
						// a lone text child or no child makes it a plain value.
						if( child.ChildNodes.Count > 1 )
						{
						isGroup = true;
						}
						else if (child.ChildNodes.Count == 1)
						{

						if ( child.FirstChild.NodeType ==
							System.Xml.XmlNodeType.Element )
									isGroup = true;
									else isGroup = false;
							}
						else if (child.ChildNodes.Count == 0)
							{
							isGroup = false;
							}

						if( isGroup )
							{

							// This is the nested record's key, because recordCounter is raised
							// just before the recursive call, which takes it as its own key.
							// Example: with recordCounter 3 the group row gets Key "4" and the
							// nested record is stored under 4.
							int celli = recordCounter + 1;
						
							row.Name = child.Name;
							row.Value = "";
							row.IsGroup = true;
                            row.Key = celli.ToString();
							row.Level = level;
							fieldNumber = fieldNumber + 1;
							row.Number = fieldNumber;

             // Same attribute rule as for the header: two or more attributes, with Hdl, Fhdl and
             // Type all present and Type an integer.
             if (child.Attributes.Count > 1)
              { 
               int childType = - 1;               

               row.Hdl = child.Attributes.GetNamedItem("Hdl").InnerText;
               row.Fhdl = child.Attributes.GetNamedItem("Fhdl").InnerText;

               childType = Convert.ToInt32(child.Attributes.GetNamedItem("Type").InnerText);

               switch (childType)
                {
                    case  0 :
                        
                        row.Kind = ValueKind.Type0;
                        break;
                    case  1 :                        
                        row.Kind = ValueKind.Type1;
                        break;
                    case  2 :                       
                        row.Kind = ValueKind.Type2;
                        break;
                    case  3:                          
                        row.Kind = ValueKind.Type3;
                        break;
                    case  4 :                      
                        row.Kind = ValueKind.Type4;
                        break;
                    case  5 :                      
                        row.Kind = ValueKind.Type5;
                        break;
                    case  6 :                       
                        row.Kind = ValueKind.Type6;
                        break;
                    case  7 :                     
                        row.Kind = ValueKind.Type7;
                        break;
                    case  10 :                            
                        row.Kind = ValueKind.Type10;
                        break;
                    default:                          
                        row.Kind = ValueKind.Unknown;
                        break;
                } // switch 
                }
               else
                { 
                    row.Hdl = "";
                    row.Fhdl = "";
                    row.Kind = ValueKind.Unknown;
                } // if


							fields.Add(row);


							row.Reset();


							// some additonal information to be stored
								reference.RecordIndex = recordIndex;
								// recordIndex equals this call's recordKey: 0 for the root, the
								// raised counter for nested calls. The group row is indexed before
								// the recursion, so its nested fields get the following field
								// numbers and come right after it in fieldIndex.
								reference.FieldIndex = (childPosition+1);
							fieldIndex.Add(reference);

							// den counter fuer den naechest verschachtelten record
							recordCounter = recordCounter + 1;


						// rekursiver aufruf fuer die naechste ebene
							BuildRecord(document, child, recordKey, (childPosition+1), recordCounter,
							level	);


							}
						// wenn es ein einfacher node ist
						else
							{
							// schreibe den record ...
						
							//the field header
							row.Name = child.Name;
							//the field contenct
							row.Value = child.InnerText;
							// the sub record flag
							row.IsGroup = false;
							// Key -1 marks a row without a nested record. Fhdl and Kind keep their
							// Reset values, empty and Unknown.
							row.Key = "-1";								
                            row.Hdl = "";                            
                                
							row.Level = level;
							

							fieldNumber = fieldNumber + 1;
							row.Number = fieldNumber;

							fields.Add( row);

							row.Reset();
							


							// some additonal information to be stored
							reference.RecordIndex = recordIndex;
							// fieldIndex gains exactly one entry per field, right after
							// fieldNumber is raised, so once slot 0 is in place fieldIndex.Count -
							// 1 equals fieldNumber.
							reference.FieldIndex = (childPosition+1);
							fieldIndex.Add(reference);

							}

						// Always true inside the loop; after the last child the sibling is null
						// and is not read again.
						if(  (count2  < count ) )
							child = child.NextSibling;

						} // if child is g10_props

					} // for count2...    
                            
				// add the total amount of field to global count of fields   
				fieldCount = fieldCount + (fields.Count - 1);

				// store the header in the _g10_result structure  
				records.Add(recordKey, fields);

				// index of the last record
				lastGroupKey = recordKey;




			} //  BuildRecord




		/// <summary>
		/// Returns the total amount of fields inserted.
		/// </summary>
		/// <remarks>
		/// <p>
		/// Returns the total amount of fields inserted.
		/// If the result set is nested the amount of property headers will be larger then
		/// the number of properties.
		/// </p>
		/// </remarks>
		public int FieldCount
			{
			// Counts fields only; the header at index 0 of each record list is left out. After
			// LoadXml it equals fieldIndex.Count - 1, which keeps the getters' upper bound inside
			// fieldIndex.
			get
				{
				return fieldCount;
				}
			} // FieldCount


		/// <summary>
		/// Return the name for a given field number
		/// </summary>
		/// <remarks>
		/// Looking into the nested structure to find data.
		/// </remarks>
        /// <returns>"" if field lt 1 or gt FieldCount, otherwise the name</returns>
		public string GetName(int field)
            {
				
				// only return values if column is within the bounds
				if (field <= 0 ) return "" ;

				if (field > fieldCount ) return "";

				// fetch the ArrayRecord from the structure
                ArrayList fields;
				ResultRow row;
				// fieldIndex[field] names the record and the field's place in it. RecordIndex is a
				// record key but is used as a position in records; the two agree because keys run
				// from 0 with no gap and SortedList orders them ascending.
				RowRef reference = (RowRef)
					fieldIndex[field];

				// fetch the record
				fields =
				(ArrayList)records.GetByIndex(reference.RecordIndex);
				row = (ResultRow)fields[reference.FieldIndex];

				return row.Name;

				} // GetName


		/// <summary>
		/// Return the value of an indexed field
		/// </summary>
		/// <remarks>
		/// This function can be used to get the value of a specified
		/// field by its number. Internally it determines the
		/// element of the list holding the _g10_result structure.
		/// </remarks>
		///<returns>
		/// "" if field lt 1 or gt FieldCount, otherwise Value
		/// </returns>
		public string GetValue(int field)
			{

			// only return values if column is within the bounds
			if (field <= 0 ) return "" ;

			if (field > fieldCount ) return "";

			// fetch the ArrayRecord from the structure
			ArrayList fields;
			ResultRow row;
			RowRef reference = (RowRef)
				fieldIndex[field];

			// fetch the record
			fields =
				(ArrayList)records.GetByIndex(reference.RecordIndex);
			row = (ResultRow)fields[reference.FieldIndex];

			return row.Value;

			} // GetValue

		/// <summary>
		/// Return if the value of an indexed field is a nested node
		/// </summary>
		/// <remarks>
		/// According to the passed field number the information whether
		/// the respective field is a nested node is returned.
		/// </remarks>
		/// <returns>
		/// If field lt 1 or gt FieldCount, False is returned.
		/// </returns>
		public bool IsGroup(int field)
			{

			if (field <= 0 ) return false ;

			if (field > fieldCount ) return false;

			// fetch the ArrayRecord from the structure
			ArrayList fields;
			ResultRow row;
			RowRef reference = (RowRef)
				fieldIndex[field];

			// fetch the record
			fields =
				(ArrayList)records.GetByIndex(reference.RecordIndex);
			row = (ResultRow)fields[reference.FieldIndex];

			return row.IsGroup;

			} // IsGroup

		/// <summary>
		/// Return the nesting depth of an indexed field in the _g10_result structure.
		/// </summary>
		/// <returns>
		/// Returns -1 if field lt 1 or gt FieldCount,
		/// otherwise the level of nesting of the specified field
		/// </returns>
		public int GetLevel(int field)
			{

			// only return values if column is within the bounds
			if (field <= 0 ) return -1 ;

			// -1 lies outside every real level: the root header has level 0 and its fields level
			// 1.
			if (field > fieldCount) return -1;

			// fetch the ArrayRecord from the structure
			ArrayList fields;
			ResultRow row;
			RowRef reference = (RowRef)
				fieldIndex[field];

			// fetch the record
			fields =
				(ArrayList)records.GetByIndex(reference.RecordIndex);
			row = (ResultRow)fields[reference.FieldIndex];

			return row.Level;

			} // GetLevel


		/// <summary>
		/// Return the type of value of an indexed field
		/// </summary>
		/// <param name="field">
		/// the field number
		/// </param>
		///<returns>
		/// returns one of ValueKind
		/// </returns>
		/// <remarks>
		/// Returns <see cref="ValueKind.Unknown"/>
		/// if the field is outside the range of 1 and FieldCount.
		/// </remarks>
		public ValueKind GetValueKind(int field)
			{

			// only return values if column is within the bounds
			if (field <= 0) return ValueKind.Unknown;

			if (field > fieldCount) return ValueKind.Unknown;


			// fetch the ArrayRecord from the structure
			ArrayList fields;
			ResultRow row;

			RowRef reference = (RowRef) fieldIndex[field];

			// fetch the record
			fields =
				(ArrayList)records.GetByIndex(reference.RecordIndex);
			row = (ResultRow)fields[reference.FieldIndex];

			return row.Kind;
		} // GetValueKind




		/// <summary>
		/// This structure is used to hold the fields in that SortedList.
		/// </summary>
		/// <remarks>
		/// <p>
		/// This structure is used to hold the fields in the sorted list.
		/// It stores the property title, the property value and a flag that shows
		/// if it is a nested node. The structure give a record like attitude to the
		/// SortedList structure.
		/// </p>
		/// </remarks>
		public struct ResultRow
			{
			/// <summary>
			/// Is used to store the ascending number of the record.
			/// </summary>
			private int _number;

			/// <summary>
			///  Is used to store the name of the property.
			/// </summary>
			private string _name;

			/// <summary>
			/// It contains the very information returned for a _g10_property.
			/// </summary>
			private string _value;

			/// <summary>
            /// The number to used for indexing an element.
			/// </summary>
			private string _key;

			/// <summary>
			/// Is used to indicate if it is a nested structure.
			/// </summary>
			private bool _isGroup;

			/// <summary>
			///  The HDL used by the newer SearchServers.
			/// </summary>
			private string _hdl;

			/// <summary>
			/// The FHDL used by the newer SearchServers.
			/// </summary>
			private string _fhdl;


			/// <summary>
			/// set the distance the current element to the root element
			/// </summary>
			private int _level;

			/// <summary>
			/// A flag to tell if the node is known
			/// </summary>
			private bool _isKnown;

			/// <summary>
			/// The kind of the value
			/// </summary>
			private ValueKind _kind;


			public int Number
				{
				set
					{
					_number = value;
					}
				} // Number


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
				} // Name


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
				} // Value



			public string Key
				{
				set
					{
					_key = value;
					}
				} // Key


			public bool IsGroup
				{
				get
					{
					return _isGroup;
					}
				set
					{
					_isGroup = value;
					}
				} // IsGroup



			public string Hdl
				{
				get
					{
					return _hdl;
					}
				set
					{
					_hdl = value;
					}
				} // Hdl




			public string Fhdl
				{
				set
					{
					_fhdl = value;
					}
				} // Fhdl



			public int Level
				{
				get
					{
					return _level;
					}
				set
					{
					_level = value;
					}
				} // Level





			public ValueKind Kind
				{
				get
					{
					return _kind;
					}
				set
					{
					_kind = value;
					}
				} // Kind



			/// <summary>
			/// reset the attributes of the model data structure
			/// </summary>
			public void Reset()
				{

				// initialize all structure members
				_name = "";
				_value = "";
				_key = "-1";
				_isGroup = false;
				_isKnown = false;

				_hdl = "";
				_fhdl = "";

				_kind =  ValueKind.Unknown;
				} // Reset

			} // structure ResultRow


		/// <summary>
		/// This structure is used to find a field in the sorted list.
		/// </summary>
		/// <remarks>
		/// <p>
		/// It stores the index of the record in the sorted list and the
		/// position of the field in that record.
		/// </p>
		/// </remarks>
		public struct RowRef
			{
			/// <summary>
			/// Stores the records index
			/// </summary>
			private int _recordIndex;

            /// <summary>
			/// Stores the position of the field in the record.
            /// </summary>
			private int _fieldIndex;



			public int RecordIndex
				{
				get
					{
					return _recordIndex;
					}
				set
					{
					_recordIndex = value;
					}
				} // RecordIndex



			/// <summary>
			/// Position in the record's list; 0 is the header, so fields start at 1.
			/// </summary>
			public int FieldIndex
				{
				get
					{
					return _fieldIndex;
					}
				set
					{
					_fieldIndex = value;
					}
				} // FieldIndex

			} // structure RowRef
		
		/// <summary>
		/// The kinds of values a field can hold
		/// </summary>
		public enum ValueKind
			{

			/// <summary>
			/// Each value equals the Type attribute number it is mapped from; Unknown covers
			/// unmapped numbers and rows without attributes.
			/// </summary>
			Type0 = 0,

			Type1 = 1,

			Type2 = 2,

			Type3 = 3,

			Type4 = 4,

			Type5 = 5,

			Type6 = 6,

			Type7 = 7,

			Type8 = 8,

			Type9 = 9,

			Type10 = 10,

			/// <summary>
			/// Unknown
			/// </summary>
			Unknown = 11
			} // public enum ValueKind

}       // class ResultTree
    } // namespace
