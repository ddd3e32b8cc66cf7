// Stand-in for Excel._Workbook / Excel.Workbook of the Excel type library interop: a workbook
// read from its file; SaveAs as HTML (xlHtml, 44) writes every sheet as an HTML table.
using System;
using System.IO;
using System.Text;

namespace Excel
{
	public class _Workbook
	{
		internal Workbooks owner;
		internal string name;
		internal Sheets sheets;

		public Sheets Worksheets
		{
			get { return sheets; }
		}

		public void Activate()
		{
		}

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
			object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
			object AddToMru, object TextCodepage, object TextVisualLayout)
		{
			if (Convert.ToInt32(FileFormat) != 44)
			{
				throw new NotSupportedException("Excel stand-in: SaveAs writes HTML (FileFormat 44) only.");
			}
			StringBuilder html = new StringBuilder();
			html.Append("<html>\n<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\n");
			html.Append("<title>" + Escape(name) + "</title>\n</head>\n<body>\n");
			for (int i = 1; i <= sheets.Count; i++)
			{
				Worksheet sheet = (Worksheet)sheets[i];
				html.Append("<h1>" + Escape(sheet.Name) + "</h1>\n<table>\n");
				foreach (object[] row in sheet.rows)
				{
					html.Append("<tr>");
					foreach (object cell in row)
					{
						html.Append("<td>" + Escape(Convert.ToString(cell)) + "</td>");
					}
					html.Append("</tr>\n");
				}
				html.Append("</table>\n");
			}
			html.Append("</body>\n</html>\n");
			// UTF-8 with byte order mark, so that readers taking another default encoding see it.
			File.WriteAllText(Filename.ToString(), html.ToString(), Encoding.UTF8);
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			owner.Remove((Workbook)this);
		}

		private static string Escape(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}
	}

	public class Workbook : _Workbook
	{
		internal Workbook(Workbooks owner, string name, Sheets sheets)
		{
			this.owner = owner;
			this.name = name;
			this.sheets = sheets;
		}
	}
}
