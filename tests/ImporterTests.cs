using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DalbeLia.Importer;
using DalbeLia.SearchServer;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The importers of DalbeLia.Importer, in process against the engine as the server runs them after the licence
	/// check: a database made with LoadDatabaseForm, the import console opened (its Property Editor fills the
	/// properties), files made here handed to each importer's own import method.
	/// </summary>
	[Collection("SearchServer")]
	public class ImporterTests : IDisposable
	{
		string root;
		ImportConsoleForm console;

		public ImporterTests()
		{
			root = TestServer.Root("import");
			TestServer.DataFolders(root);
			Directory.CreateDirectory(Settings.DataFolder + "Archiv");
			TestServer.Database("cmdCreateGM_Click");
			// menu Screen -> Import of the server
			console = new ImportConsoleForm();
			ImportConfig.WorkingDirectory = root;
		}

		public void Dispose()
		{
			console.Dispose();
			TestServer.Stop(null, root);
		}

		// File System Import of the folder root/docs with the types checked ("chkHtml", ...), as its buttons run it
		string ImportFolder(params string[] types)
		{
			FileImportForm import = new FileImportForm();
			Field(import, "txtPath").Text = root + "docs";
			((CheckBox)Field(import, "chkDoc")).Checked = false;
			foreach (string type in types)
			{
				((CheckBox)Field(import, type)).Checked = true;
			}
			Call(import, "btnCheckDirectory_Click");
			int found = FileImportForm.WorkingList.Count;
			Call(import, "btnImport_Click");
			import.Dispose();
			return found + " files found\n" + File.ReadAllText(root + "testdb_G10ImportPrtk.txt");
		}

		// the handles a select finds ("2 Hits 3;5;")
		static string[] Select(string word)
		{
			string hits = CommandDispatcher.ExecuteCommand("select * where " + word, 1, "g10_intern").ToString();
			return hits.Substring(hits.IndexOf("Hits") + 4).Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		static string Fetch(string handle)
		{
			return CommandDispatcher.ExecuteCommand("fetch " + handle, 1, "g10_intern").ToString();
		}

		string Write(string name, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(root + name));
			File.WriteAllText(root + name, text);
			return root + name;
		}

		// as ImportProgressForm hands one file to its importer's own import method and archives the original
		static string ImportFile(string file)
		{
			ImportProgressForm progress = new ImportProgressForm();
			string error = (string)Call(progress, "ImportFile", file, Path.GetExtension(file), true);
			progress.Dispose();
			return error;
		}

		static bool Archived(string name)
		{
			return File.Exists(Settings.DataFolder + "Archiv\\" + name);
		}

		[Fact]
		public void HtmlFileIsFoundByItsWordsAndArchived()
		{
			string page = Write("html/page.htm", "<html><head><title>Airship report</title></head><body><p>The aerostat landed at <a href=\"http://example.org/field\">the field</a>.</p></body></html>");

			Assert.Equal("", ImportFile(page));

			string[] hits = Select("aerostat");
			Assert.Single(hits);
			Assert.Equal(ServerClient.ExtractTag("NewHandle", ImportConfig.LastError), hits[0]);
			Assert.Single(Select("airship"));
			Assert.True(Archived(hits[0] + "_org.htm"));
			// an anchor without its closing tag, and two empty links
			string links = Write("html/links.htm", "<html><body><p>Canal lock <a href=\"\">one</a> <a href=\"\">two</a> <a href=\"map.htm\">open map</p></body></html>");
			Assert.Equal("", ImportFile(links));
			Assert.Single(Select("canal"));
		}

		[Fact]
		public void WebPageIsFetchedAndFoundByItsWords()
		{
			int port = FreePort();
			HttpListener web = new HttpListener();
			web.Prefixes.Add("http://127.0.0.1:" + port + "/");
			web.Start();
			web.BeginGetContext(delegate(IAsyncResult call)
			{
				HttpListenerResponse response = web.EndGetContext(call).Response;
				byte[] page = System.Text.Encoding.UTF8.GetBytes("<html><body><p>Volcano eruption timeline</p></body></html>");
				response.OutputStream.Write(page, 0, page.Length);
				response.Close();
			}, null);
			HtmlWwwImportForm www = new HtmlWwwImportForm();
			Field(www, "txtAddress").Text = "127.0.0.1:" + port + "/volcano.htm";

			Call(www, "cmdImport_Click");
			web.Stop();
			www.Dispose();

			Assert.Single(Select("volcano"));
		}

		[Fact]
		public void TextWithMarkupCharactersIsImportedAndArchived()
		{
			string note = Write("TXT/note.txt", "Ravioli & tortellini\nif a < b then eat\nC++ and 1+1=2\n");

			Assert.Equal("", ImportFile(note));

			string[] hits = Select("tortellini");
			Assert.Single(hits);
			Assert.Contains("Ravioli &amp; tortellini", Fetch(hits[0]));
			Assert.Contains("C++ and 1+1=2", Fetch(hits[0]));
			Assert.True(Archived(hits[0] + "_org.txt"));
		}

		[Fact]
		public void MailExportIsImportedWithItsAttachmentArchived()
		{
			string mail = Write("EMailExport/Data/mail1.xtxt", "<Mail type=\"7\"><SenderName>Clara Holm</SenderName><Subject>Harpsichord repair</Subject><Body>The harpsichord needs new strings.</Body><Attachment><File>offer.txt</File></Attachment></Mail>");
			// the exporter puts the attachments beside Data, in ...\EMailExport\Attachment\ (the path the importer builds)
			Directory.CreateDirectory(root + "EMailExport\\Attachment");
			File.WriteAllText(root + "EMailExport\\Attachment\\offer.txt", "offer");

			Assert.Equal("", new EMailImportForm().ImportFileAndGetLog(mail));

			string[] hits = Select("harpsichord");
			Assert.Single(hits);
			Assert.Contains("<FileName>offer.txt</FileName>", CommandDispatcher.ExecuteCommand("getproperties " + hits[0], 1, "g10_intern").ToString());
			Assert.True(Archived("offer.txt"));
			Assert.False(File.Exists(mail));
		}

		[Fact]
		public void FolderImportTakesTheCheckedTypesAndArchivesThem()
		{
			Write("docs/page.htm", "<html><body><p>Lighthouse keeper</p></body></html>");
			Write("docs/sub/note.txt", "Lighthouse lens polished");
			Write("docs/sheet.csv", "lighthouse;1");

			string log = ImportFolder("chkHtml", "chkTxt");

			Assert.StartsWith("2 files found", log);
			Assert.Contains("page.htm imported", log);
			Assert.Equal(2, Select("lighthouse").Length);
			Assert.True(Archived(Select("keeper")[0] + "_org.htm"));
			Assert.True(Archived(Select("lens")[0] + "_org.txt"));
		}

		[Fact]
		public void FolderImportIntoALoadedDatabaseKeepsItsWordsAcrossARestart()
		{
			new HtmlImportForm().ImportHtmlText(Write("html/page.htm", "<html><body><p>Glacier survey</p></body></html>"));
			Restart(root);
			Write("docs/note.txt", "Lighthouse lens polished");

			ImportFolder("chkTxt");
			Restart(root);

			Assert.Single(Select("glacier"));
			Assert.Single(Select("lighthouse"));
		}

		[Fact]
		public void FileThatCannotBeReadIsLoggedAndSkipped()
		{
			Write("docs/broken.xml", "<order><item>Anchor</order>");
			Write("docs/note.txt", "Anchor chain");

			string log = ImportFolder("chkXml", "chkTxt");

			Assert.Contains("The file " + root + "docs/broken.xml generated an error", log);
			Assert.Contains("note.txt imported", log);
			Assert.Single(Select("anchor"));
			// a text file that another program holds open: its importer reports the failure
			string locked = Write("docs/locked.txt", "Anchor rope");
			using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
				Assert.NotEqual("", new TxtImportForm().ImportTextAndGetResult(locked));
		}

		[Fact]
		public void ExportedBatchReplayedGivesTheSameHits()
		{
			string page = Write("html/page.htm", "<html><body><p>Glacier survey of the north face</p></body></html>");
			new HtmlImportForm().ImportHtmlText(page);
			string[] direct = Select("glacier");
			HtmlImportForm html = new HtmlImportForm();
			Field(html, "txtExportFile").Text = root + "batch.xml";
			((CheckBox)Field(html, "chkExport")).Checked = true;

			Assert.Equal("", html.ImportHtmlText(page));
			Assert.Equal(direct, Select("glacier"));

			ImportConfig.Attributes.Clear();
			ImportConfig.Attributes.Add(0, root + "batch.xml");
			Call(new BatchImportForm(), "cmdImport2_Click");

			string[] hits = Select("glacier");
			Assert.Equal(2, hits.Length);
			Assert.Equal(Select("survey"), hits);
			Assert.Contains(direct[0], hits);
			string replayed = Array.Find(hits, delegate(string hit) { return hit != direct[0]; });
			Assert.Equal(Regex.Replace(Fetch(direct[0]), "Hdl=\"\\d+\"", ""), Regex.Replace(Fetch(replayed), "Hdl=\"\\d+\"", ""));
		}

		[Fact]
		public void OpenConnectionReportsTheLoadedDatabase()
		{
			Assert.True(ServerClient.OpenDatabase("127.0.0.1", "2401", "testdb"));
			Assert.False(ServerClient.HasError());
			Assert.Equal("testdb", ServerClient.DatabaseName);

			Assert.True(ServerClient.OpenDatabase("127.0.0.1", "2401", "otherdb"));
			Assert.Equal(15, ServerClient.ErrorNumber);
			Assert.DoesNotContain("<", ServerClient.ErrorDescription);
			Assert.Equal("testdb", ServerClient.DatabaseName);
		}

		[Fact]
		public void ConsoleOpensEveryImporter()
		{
			string[] buttons = { "cmdHTML_Click", "cmdWWWImport_Click", "button4_Click", "btnFileSystem_Click", "button7_Click", "cmdXML_Click", "cmdSourcen_Click", "button3_Click", "button5_Click" };
			Type[] forms = { typeof(HtmlImportForm), typeof(HtmlWwwImportForm), typeof(EMailImportForm), typeof(FileImportForm), typeof(BatchImportForm), typeof(XmlFileReader), typeof(ImportForm), typeof(PdfImportForm), typeof(PropertiesForm) };

			foreach (string button in buttons)
			{
				Call(console, button);
			}

			foreach (Type form in forms)
			{
				Assert.Contains(form, OpenFormTypes());
			}
			foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
			{
				if (form == ImportConsoleForm.CProp) form.Hide();
				else if (Array.IndexOf(forms, form.GetType()) > -1) form.Dispose();
			}
		}

		static Type[] OpenFormTypes()
		{
			Type[] types = new Type[Application.OpenForms.Count];
			for (int i = 0; i < types.Length; i++)
			{
				types[i] = Application.OpenForms[i].GetType();
			}
			return types;
		}
	}
}
