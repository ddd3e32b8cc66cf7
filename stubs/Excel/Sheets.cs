// Stand-in for Excel.Sheets of the Excel type library interop: the worksheets of a workbook, index from 1.
using System.Collections;

namespace Excel
{
	public class Sheets
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		public object this[object Index]
		{
			get { return list[System.Convert.ToInt32(Index) - 1]; }
		}

		internal void Add(Worksheet sheet)
		{
			list.Add(sheet);
		}
	}
}
