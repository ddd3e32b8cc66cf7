/*
 * Declares data holders for search requests and result collections. These are a parameter kind
 * enum, a parameter struct, request fields with a retry limit and a response store, and three
 * classes of the same shape, each pairing a list and a count with an index-and-text entry struct.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BrameRia.SearchAPI.Data
{
	public class SearchRequest
	{
		/// <summary>
		/// Members take the default values 0 through 11 in declaration order, with None as 0, which
		/// is also what a default-initialized _kind holds.
		/// </summary>
		public enum ParameterKind
		{
            None,
            Text,
            Number,
            Date,
            Time,
            Boolean,
            List,
            Range,
            Choice,
			Flag,
			Path,
			Binary
		}

		// zum uebergeben
        // to forward
		public struct SearchParameter
		{
			private int _index;
			private string _name;
			private string _value;
			private string _defaultValue;
			private bool _required;
			private string _label;
			private string _description;
			private int _length;
			private bool _visible;
			private ParameterKind _kind;
		}
		

		/// <summary>
		/// Same prefix as the _g10_ element names read from server responses.
		/// </summary>
		private const string Prefix = "_g10";

		private int _position;
		private System.Collections.ArrayList _parameters;
		private int _currentBlock;
		public PropertyStore Response;
		
		private System.Collections.SortedList _queryParameters;
		protected int RetryLimit;
		private int _currentField;

		public struct PageRange
		{
			private int _start;
			private int _end;
		}

	}

	public class ResultBatch
	{
		private System.Collections.ArrayList _items;
		private int _count;
		public struct BatchItem
		{
			private int _index;
			private string _text;		
		}

	}

	public class RecordSet {
		private System.Collections.ArrayList _items;
		private int _count;
		public struct RecordItem
		{
			private int _index;
			private string _text;		
		}
	}

	public class IndexedRecords
	{
		private System.Collections.ArrayList _entries;
		private int _count;
		public struct IndexEntry
		{
			private int _index;
			private string _text;		
		}
	}
}
