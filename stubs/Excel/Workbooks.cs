// Stand-in for Excel.Workbooks of the Excel type library interop: the open workbooks,
// each read at Open from its .xls/.xlsx file through ExcelDataReader.
using System.Collections;
using System.IO;
using ExcelDataReader;

namespace Excel
{
	public class Workbooks
	{
		private ArrayList open = new ArrayList();

		// Only Filename is used; the other arguments of Excel's Open are taken and ignored.
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
			object Editable, object Notify, object Converter, object AddToMru)
		{
			Sheets sheets = new Sheets();
			using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					ArrayList rows = new ArrayList();
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
						{
							row[i] = reader.GetValue(i);
						}
						rows.Add(row);
					}
					sheets.Add(new Worksheet(reader.Name, rows));
				} while (reader.NextResult());
			}
			Workbook workbook = new Workbook(this, Path.GetFileName(Filename), sheets);
			open.Add(workbook);
			return workbook;
		}

		// Index 1 is the first workbook still open, as in Excel.
		public _Workbook get_Item(object Index)
		{
			return (_Workbook)open[System.Convert.ToInt32(Index) - 1];
		}

		internal void Remove(Workbook workbook)
		{
			open.Remove(workbook);
		}

		internal void CloseAll()
		{
			open.Clear();
		}
	}
}
