// Stand-in for Excel._Worksheet / Excel.Worksheet of the Excel type library interop: one sheet's
// name and cell values as read from the file; UsedRange spans the cells that hold a value.
using System;
using System.Collections;

namespace Excel
{
	public class _Worksheet
	{
		internal string name;
		internal ArrayList rows;

		public string Name
		{
			get { return name; }
		}

		public Range UsedRange
		{
			get
			{
				int firstRow = -1, lastRow = -1, firstCol = int.MaxValue, lastCol = -1;
				for (int r = 0; r < rows.Count; r++)
				{
					object[] row = (object[])rows[r];
					for (int c = 0; c < row.Length; c++)
					{
						if (row[c] == null || (row[c] is string && (string)row[c] == ""))
						{
							continue;
						}
						if (firstRow < 0) firstRow = r;
						lastRow = r;
						if (c < firstCol) firstCol = c;
						if (c > lastCol) lastCol = c;
					}
				}
				if (firstRow < 0)
				{
					return new Range(null);
				}
				// Value2 of Excel: a 1-based [row, column] array; dates come as serial numbers.
				object[,] values = (object[,])Array.CreateInstance(typeof(object),
					new int[] { lastRow - firstRow + 1, lastCol - firstCol + 1 }, new int[] { 1, 1 });
				for (int r = firstRow; r <= lastRow; r++)
				{
					object[] row = (object[])rows[r];
					for (int c = firstCol; c <= lastCol && c < row.Length; c++)
					{
						object value = row[c];
						if (value is DateTime)
						{
							value = ((DateTime)value).ToOADate();
						}
						else if (value is string && (string)value == "")
						{
							value = null;
						}
						values[r - firstRow + 1, c - firstCol + 1] = value;
					}
				}
				return new Range(values);
			}
		}
	}

	public class Worksheet : _Worksheet
	{
		internal Worksheet(string name, ArrayList rows)
		{
			this.name = name;
			this.rows = rows;
		}
	}
}
