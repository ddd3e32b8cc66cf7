using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BrameRia.RedDog;
using BrameRia.RedDog.PrioList;
using BrameRia.RedDog.ViewContent_V2;
using Crownwood.DotNetMagic.Controls;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// The document viewer against the engine's HTTP command service (XmlEscaper on a free loopback port, started as
	/// the server does after its licence check), opened as SearchForm opens it on a double-click; the mail actions go
	/// to the Outlook stand-in, whose store is a temporary folder with the mail in its Inbox.
	/// </summary>
	[Collection("SearchServer")]
	public class ViewerTests : IDisposable
	{
		string root;
		string store;
		XmlEscaper service;
		string mailHandle;
		string textHandle;
		ResourceManager strings = new ResourceManager("BrameRia.RedDog.strings", typeof(AppState).Assembly);

		public ViewerTests()
		{
			root = TestServer.Root("viewer");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			service = TestServer.StartService();
			TestServer.ConnectClient();
			// the client's start creates the priority list
			AppState.PriorityList = new PriorityStore();

			// the Outlook store: the mail in the Inbox, imported with its EntryID as the FileWatcher imports it
			store = root + "Outlook";
			Directory.CreateDirectory(Path.Combine(store, "Inbox"));
			File.WriteAllText(Path.Combine(store, "Inbox", "angebot.xml"),
				"<Mail><SenderName>Paul Meier</SenderName><Subject>Angebot Preisliste</Subject><Body>Die Preisliste zum Angebot anbei</Body><Recipient Name=\"Anna Berg\" Address=\"anna@example.org\"/></Mail>");
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", store);
			Outlook.MailItem mail = (Outlook.MailItem)new Outlook.ApplicationClass().GetNamespace("MAPI").Folders.GetFirst().Items.Item(1);

			mailHandle = Insert("<InsertDefaultProps><TheID>" + mail.EntryID + "</TheID><Type>Mail</Type><Attachment>preise.xls</Attachment></InsertDefaultProps>"
				+ "<Mail><SenderName>Paul Meier</SenderName><To>Anna Berg</To><Subject>Angebot Preisliste</Subject><Body>Die Preisliste zum Angebot anbei</Body></Mail>");
			textHandle = Insert("<InsertDefaultProps><FileUNC>\\\\srv\\share\\Bericht.txt</FileUNC></InsertDefaultProps><Text><TheText>Bericht zum Angebot</TheText></Text>");
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", null);
			AppState.PriorityList = null;
			TestServer.Stop(service, root);
		}

		static string Insert(string data)
		{
			return XmlText.ExtractXmlElement("NewHandle", CommandDispatcher.ExecuteCommand("insertdata <root><InsertData>" + data + "</InsertData></root>", 1, "g10_intern").ToString());
		}

		// as SearchForm.OpenSelectedNode opens it: server index, hit position, select, hit list "handle;size", highlight list, language
		ViewContentForm Open(int position, params string[] handles)
		{
			ArrayList hits = new ArrayList();
			foreach (string handle in handles)
				hits.Add(handle + ";0");
			ViewContentForm viewer = new ViewContentForm(0, position, "select * where angebot", hits, "angebot;", "de", new SortedList(), new TreeControl(), strings);
			viewer.Show();
			return viewer;
		}

		static Control Find(Control form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		static RichTextBox Box(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is RichTextBox && control.Text.Contains(text))
					return (RichTextBox)control;
				RichTextBox box = Box(control, text);
				if (box != null)
					return box;
			}
			return null;
		}

		// the search term is shown in red (and bold on yellow where the platform shows it)
		static bool Marked(RichTextBox box, string word)
		{
			box.Select(box.Text.IndexOf(word), word.Length);
			return box.SelectionColor.ToArgb() == Color.Red.ToArgb();
		}

		[Fact]
		public void MailHitShowsSenderSubjectAndBodyWithTheTermHighlighted()
		{
			ViewContentForm viewer = Open(1, mailHandle, textHandle);
			Control content = Find(viewer, "panDynamicViewScroll");

			Assert.NotNull(Box(content, "Paul Meier"));
			Assert.True(Marked(Box(content, "Angebot Preisliste"), "Angebot"));
			RichTextBox body = (RichTextBox)Find(viewer, "rtxtBody");
			Assert.Equal("Die Preisliste zum Angebot anbei", body.Text.Trim());
			Assert.True(Marked(body, "Angebot"));
			Assert.False(Marked(body, "Preisliste"));
			Assert.Equal("1 / 2", Find(viewer, "lbPosition").Text);
			Assert.Equal("preise.xls", Find(viewer, "_panActionOpenAttachmentDynFile").Controls[0].Text);
			Assert.True(Find(viewer, "_panActionMailReply").Visible);
			viewer.Close();
		}

		[Fact]
		public void NextShowsTheTextHitAndTheEndsOfTheListStopPaging()
		{
			ViewContentForm viewer = Open(1, mailHandle, textHandle);

			((Button)Find(viewer, "IBtnNext")).PerformClick();

			RichTextBox text = (RichTextBox)Find(viewer, "rtf");
			Assert.Equal("Bericht zum Angebot", text.Text.Trim());
			Assert.True(Marked(text, "Angebot"));
			Assert.Equal("2 / 2", Find(viewer, "lbPosition").Text);
			Assert.False(Find(viewer, "IBtnNext").Enabled);
			Assert.False(Find(viewer, "_panActionMailReply").Visible);
			((Button)Find(viewer, "IBtnFirst")).PerformClick();
			Assert.Equal("1 / 2", Find(viewer, "lbPosition").Text);
			Assert.False(Find(viewer, "IBtnPrevious").Enabled);
			viewer.Close();
		}

		[Fact]
		public void PriorityButtonsKeepTheMarkInPriorityStore()
		{
			ViewContentForm viewer = Open(2, mailHandle, textHandle);
			int handle = Convert.ToInt32(textHandle);
			string database = AppState.Connection.GetServerDatabase();

			((Button)Find(viewer, "IBtnHigh")).PerformClick();
			Assert.Equal(1, AppState.PriorityList.FindOwner("127.0.0.1", database, handle, "", false));
			Assert.False(Find(viewer, "IBtnHigh").Enabled);
			PriorityStore.PrioEntry entry = (PriorityStore.PrioEntry)AppState.PriorityList.GetUserList("127.0.0.1", database, false)[handle];
			Assert.Equal("Text", entry.Note);
			Assert.Equal("\\\\srv\\share\\Bericht.txt", entry.Label);

			((Button)Find(viewer, "IBtnLow")).PerformClick();
			Assert.Equal(-1, AppState.PriorityList.FindOwner("127.0.0.1", database, handle, "", false));
			((Button)Find(viewer, "IBtnNormal")).PerformClick();
			Assert.Equal(0, AppState.PriorityList.FindOwner("127.0.0.1", database, handle, "", false));
			Assert.True(Find(viewer, "IBtnHigh").Enabled);
			viewer.Close();
		}

		[Fact]
		public void ReplyWritesTheAnswerToTheSenderIntoTheOutbox()
		{
			ViewContentForm viewer = Open(1, mailHandle, textHandle);

			Click(Find(viewer, "lbActionMailReply"));

			string[] outbox = Directory.GetFiles(Path.Combine(store, "Outbox"), "*.xml");
			Assert.Single(outbox);
			string reply = File.ReadAllText(outbox[0]);
			Assert.Contains("<Subject>RE: Angebot Preisliste</Subject>", reply);
			Assert.Contains("Name=\"Paul Meier\"", reply);
			Assert.Contains("Die Preisliste zum Angebot anbei", reply);
			viewer.Close();
		}

		static ArrayList Labels(Control parent)
		{
			ArrayList labels = new ArrayList();
			foreach (Control control in parent.Controls)
				if (control is Label)
					labels.Add(control.Text);
			return labels;
		}

		[Fact]
		public void EachDocumentTypeOpensInItsLayout()
		{
			string excel = Insert("<Excel><Table>Posten\tPreis\nSchrauben\t12</Table><Name>Angebot</Name></Excel>");
			string contact = Insert("<Contact><Subject>Anna Berg</Subject><CompanyName>Angebot GmbH</CompanyName><Email1>anna@example.org</Email1></Contact>");
			string task = Insert("<Task><Subject>Angebot schreiben</Subject><Owner>Paul</Owner><Body>bis Freitag</Body></Task>");
			string other = Insert("<Html><Title>Angebote</Title><Link>www.example.org</Link></Html>");
			ViewContentForm viewer = Open(1, excel, contact, task, other);
			Control content = Find(viewer, "panDynamicViewScroll");

			DataGrid grid = (DataGrid)content.Controls.Find("Angebot", true)[0];
			System.Data.DataTable table = (System.Data.DataTable)grid.DataSource;
			Assert.Equal("Tabelle 1", grid.Parent.Text);
			ArrayList columns = new ArrayList();
			foreach (System.Data.DataColumn column in table.Columns)
				columns.Add(column.ColumnName);
			Assert.Equal(new ArrayList { "- - -", "A", "B", "C" }, columns);
			Assert.Equal(new object[] { "2", "Schrauben", "12", "" }, table.Rows[1].ItemArray);

			((Button)Find(viewer, "IBtnNext")).PerformClick();
			Assert.Equal(new ArrayList { "Kontakt:", "Name", "Firma:", "E-Mail:" }, Labels(content));
			Assert.True(Marked(Box(content, "Angebot GmbH"), "Angebot"));

			((Button)Find(viewer, "IBtnNext")).PerformClick();
			Assert.Equal(new ArrayList { "Aufgabe:", "Betreff: ", "Besitzer:", "Dokument" }, Labels(content));
			Assert.Equal("bis Freitag", ((RichTextBox)content.Controls.Find("rtxt", false)[0]).Text.Trim());

			((Button)Find(viewer, "IBtnNext")).PerformClick();
			Assert.Equal(new ArrayList { "Html", "Title", "Link" }, Labels(content));
			viewer.Close();
		}

		[Fact]
		public void PropertiesWindowListsTheFieldsOfTheDocumentAndPicksOne()
		{
			ViewContentForm viewer = Open(1, mailHandle);

			Click(Find(viewer, "btnProperties"));

			BrameRia.RedDog.TreeProperties.PropertiesForm properties = null;
			foreach (Form form in Application.OpenForms)
				if (form is BrameRia.RedDog.TreeProperties.PropertiesForm)
					properties = (BrameRia.RedDog.TreeProperties.PropertiesForm)form;
			Control units = Find(properties, "panUnitsScroll");
			Assert.Equal(new ArrayList { "SenderName: Paul Meier", "To: Anna Berg", "Subject: Angebot Preisliste", "Body: Die Preisliste zum Angebot anbei" }, Labels(units));
			Click(units.Controls[2]);
			Assert.Equal("Subject", properties.PropertyName);
			properties.Close();
			viewer.Close();
		}

		[Fact]
		public void HitThatTheServerNoLongerHasShowsTheFetchError()
		{
			string notice = null;
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name.Contains("MessageBox")) { notice = FormText(f); answer.Stop(); f.Close(); return; }
			};
			answer.Start();

			ViewContentForm viewer = Open(1, "99");

			answer.Dispose();
			Assert.Contains(strings.GetString("frmSearchDlg.FetchError"), notice);
			viewer.Close();
		}

		// the text a message box shows (Mono's MessageBox keeps it in a field of its form)
		static string FormText(Form form)
		{
			string text = form.Text;
			foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
				if (field.FieldType == typeof(string))
					text += " " + field.GetValue(form);
			return text;
		}
	}
}
