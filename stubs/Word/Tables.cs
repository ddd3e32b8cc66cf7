// Stand-in for Word.Tables, Word.Table, Word.Rows and Word.Columns of the Word type library interop:
// a document's tables with their numbers of rows and columns.
using System.Collections;

namespace Word
{
	public class Tables
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public Table Item(int Index)
		{
			return (Table)list[Index - 1];
		}

		internal void Add(Table table)
		{
			list.Add(table);
		}
	}

	public class Table
	{
		private Rows rows = new Rows();
		private Columns columns = new Columns();

		public Rows Rows
		{
			get { return rows; }
		}

		public Columns Columns
		{
			get { return columns; }
		}
	}

	public class Rows
	{
		private int count;

		public int Count
		{
			get { return count; }
			internal set { count = value; }
		}
	}

	public class Columns
	{
		private int count;

		public int Count
		{
			get { return count; }
			internal set { count = value; }
		}
	}
}
