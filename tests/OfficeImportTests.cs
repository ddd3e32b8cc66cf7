using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using DalbeLia.Importer;
using DalbeLia.SearchServer;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The Office importers through their own forms, as the import console and the file importer call them,
	/// against the engine started as MainConsoleForm does after the licence check. Excel, Word and the PowerPoint
	/// program are the stand-ins in stubs/, which read the Open XML files the tests write.
	/// </summary>
	[Collection("SearchServer")]
	public class OfficeImportTests : IDisposable
	{
		string root;

		public OfficeImportTests()
		{
			root = TestServer.Root("office");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			// the import console's property editor (made with the console) sets the default properties the importers send
			PropertiesForm properties = ImportConsoleForm.CProp;
		}

		public void Dispose()
		{
			TestServer.Stop(null, root);
		}

		static string Select(string words)
		{
			return CommandDispatcher.ExecuteCommand("select * where " + words, 1, "g10_intern").ToString();
		}

		// "Line To Dataset" on; the dataset settings dialog is answered with the button named when it opens
		static string ImportRowsAsRecords(string file, string button)
		{
			ExcelImportForm form = new ExcelImportForm();
			((CheckBox)Field(form, "chkLineToDataSet")).Checked = true;
			Timer answer = new Timer();
			answer.Interval = 50;
			answer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
				{
					if (open is ExcelDatasetSettingsForm)
					{
						answer.Stop();
						((Button)Field(open, button)).PerformClick();
						return;
					}
				}
			};
			answer.Start();
			string result = form.ImportSingleFile(file);
			answer.Dispose();
			form.Close();
			form.Dispose();
			return result;
		}

		[Fact]
		public void SpreadsheetInDirectModeGivesOneRecordPerRow()
		{
			string file = root + "Kunden.xlsx";
			Xlsx(file, "Kunden", new string[][] {
				new string[] { "Name", "Ort", "Strasse", "Telefon", "Nummer" },
				new string[] { "Bergmann", "Zwickau", "Hauptstrasse", "0375", "17" },
				new string[0],
				new string[] { "Hoffmann", "Rostock", "Marktplatz", "0381", "18" },
				new string[0],
				new string[] { "Wagner", "Leipzig", "Ringstrasse", "0341", "19" } });

			Assert.Equal("", ImportRowsAsRecords(file, "cmdOK"));
			Assert.StartsWith("1 Hits ", Select("leipzig"));

			string first = Select("zwickau");
			string second = Select("rostock");
			Assert.StartsWith("1 Hits ", first);
			Assert.StartsWith("1 Hits ", second);
			Assert.NotEqual(first, second);
			Assert.Equal(first, Select("ort=zwickau"));
			Assert.Equal("0 Hits ", Select("name=zwickau").Substring(0, 7));
		}

		[Fact]
		public void CancelledDatasetSettingsImportNothing()
		{
			string file = root + "Kunden.xlsx";
			Xlsx(file, "Kunden", new string[][] {
				new string[] { "Name", "Ort", "Strasse", "Telefon", "Nummer" },
				new string[] { "Bergmann", "Zwickau", "Hauptstrasse", "0375", "17" } });

			ImportRowsAsRecords(file, "cmdCancel");

			Assert.Contains("User Abort", ImportConfig.ImportMsg.ToString());
			Assert.Equal(0, ExcelImportForm.RecordCount);
		}

		[Fact]
		public void PresentationSlideTextIsFound()
		{
			string file = root + "Bericht.pptx";
			Pptx(file, "Rectangle 1", "Quartalsbericht Nordsee", "Text Box 2", "Umsatz gestiegen");

			PowerPointImportForm form = new PowerPointImportForm();
			Assert.Equal("", form.ImportSingleFile(file));
			form.Close();
			form.Dispose();

			string hit = Select("nordsee");
			Assert.StartsWith("1 Hits ", hit);
			Assert.Equal(hit, Select("umsatz"));
		}

		[Fact]
		public void WordParagraphAndTableTextAreFound()
		{
			string file = root + "Lieferschein.docx";
			Docx(file, "Lieferschein Waschmaschinen", new string[][] {
				new string[] { "Schraubenzieher", "Hammer" },
				new string[] { "Zange", "Feile" } });

			DocReader reader = new DocReader();
			Assert.Equal("", reader.ImportFile(file));
			reader.Close();
			reader.Dispose();

			// the paragraphs are the document's record, the table (its rows) a record below it
			Assert.StartsWith("1 Hits ", Select("waschmaschinen"));
			string table = Select("schraubenzieher");
			Assert.StartsWith("1 Hits ", table);
			Assert.Equal(table, Select("feile"));
		}

		// --- small Office Open XML files ---

		const string Rels = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">";
		const string Doc = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

		// a zip of (entry name, text) pairs
		static void Zip(string path, params string[] entries)
		{
			using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
			{
				for (int i = 0; i < entries.Length; i += 2)
				{
					using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entries[i]).Open(), new UTF8Encoding(false)))
					{
						writer.Write(entries[i + 1]);
					}
				}
			}
		}

		static string Types(string overrides)
		{
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
				+ "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
				+ overrides + "</Types>";
		}

		static string Rel(string id, string type, string target)
		{
			return "<Relationship Id=\"" + id + "\" Type=\"" + Doc + type + "\" Target=\"" + target + "\"/>";
		}

		// one sheet; each row an array of cell texts (inline strings)
		static void Xlsx(string path, string sheetName, string[][] rows)
		{
			StringBuilder data = new StringBuilder();
			for (int r = 0; r < rows.Length; r++)
			{
				data.Append("<row r=\"" + (r + 1) + "\">");
				for (int c = 0; c < rows[r].Length; c++)
				{
					data.Append("<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + rows[r][c] + "</t></is></c>");
				}
				data.Append("</row>");
			}
			Zip(path,
				"[Content_Types].xml", Types("<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"),
				"_rels/.rels", Rels + Rel("rId1", "officeDocument", "xl/workbook.xml") + "</Relationships>",
				"xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + Doc.TrimEnd('/') + "\"><sheets><sheet name=\"" + sheetName + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
				"xl/_rels/workbook.xml.rels", Rels + Rel("rId1", "worksheet", "worksheets/sheet1.xml") + "</Relationships>",
				"xl/worksheets/sheet1.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
		}

		// one slide; shapes as (name, text) pairs
		static void Pptx(string path, params string[] shapes)
		{
			const string P = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
			StringBuilder tree = new StringBuilder();
			for (int i = 0; i < shapes.Length; i += 2)
			{
				tree.Append("<p:sp><p:nvSpPr><p:cNvPr id=\"" + (i + 2) + "\" name=\"" + shapes[i] + "\"/><p:cNvSpPr/><p:nvPr/></p:nvSpPr><p:spPr/><p:txBody><a:bodyPr/><a:p><a:r><a:t>" + shapes[i + 1] + "</a:t></a:r></a:p></p:txBody></p:sp>");
			}
			Zip(path,
				"[Content_Types].xml", Types("<Override PartName=\"/ppt/presentation.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.presentationml.presentation.main+xml\"/><Override PartName=\"/ppt/slides/slide1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.presentationml.slide+xml\"/>"),
				"_rels/.rels", Rels + Rel("rId1", "officeDocument", "ppt/presentation.xml") + "</Relationships>",
				"ppt/presentation.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><p:presentation " + P + "><p:sldIdLst><p:sldId id=\"256\" r:id=\"rId2\"/></p:sldIdLst></p:presentation>",
				"ppt/_rels/presentation.xml.rels", Rels + Rel("rId2", "slide", "slides/slide1.xml") + "</Relationships>",
				"ppt/slides/slide1.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><p:sld " + P + "><p:cSld><p:spTree><p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>" + tree + "</p:spTree></p:cSld></p:sld>");
		}

		// a paragraph, then a table of one row per string array
		static void Docx(string path, string paragraph, string[][] table)
		{
			StringBuilder rows = new StringBuilder();
			foreach (string[] row in table)
			{
				rows.Append("<w:tr>");
				foreach (string cell in row)
				{
					rows.Append("<w:tc><w:p><w:r><w:t>" + cell + "</w:t></w:r></w:p></w:tc>");
				}
				rows.Append("</w:tr>");
			}
			Zip(path,
				"[Content_Types].xml", Types("<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>"),
				"_rels/.rels", Rels + Rel("rId1", "officeDocument", "word/document.xml") + "</Relationships>",
				"word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + paragraph + "</w:t></w:r></w:p><w:tbl>" + rows + "</w:tbl><w:p/></w:body></w:document>");
		}
	}
}
