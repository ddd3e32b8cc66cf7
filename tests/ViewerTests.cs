using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
			root = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(root);
			Settings.ClearAll();
			Settings.ProductCode = root;
			Settings.DataFolder = root + "Data" + Path.DirectorySeparatorChar;
			ServerUtilities.CreateDataFolders();
			Directory.CreateDirectory(Settings.DataFolder);
			LoadDatabaseForm dialog = new LoadDatabaseForm();
			((Control)typeof(LoadDatabaseForm).GetField("txtLoad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = "testdb";
			typeof(LoadDatabaseForm).GetMethod("cmdCreateGM_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
			dialog.Dispose();
			IndexBuilder.BuildIndexes(false, Settings.DataFolder + Settings.SavePath);

			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Settings.PrimaryPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			service = new XmlEscaper(false);
			service.Start();
			AppState.Connection.SetSelectedIndex(0);
			AppState.Connection.TheServer[0].sServerName = "127.0.0.1";
			AppState.Connection.TheServer[0].iPort = Settings.PrimaryPort;
			AppState.Connection.TheServer[0].bIsLoggedIn = true;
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
			service.thWatcher.Abort();
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Directory.Delete(root, true);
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

		static Color ColorOf(RichTextBox box, string word)
		{
			box.Select(box.Text.IndexOf(word), word.Length);
			return box.SelectionColor;
		}

		[Fact]
		public void MailHitShowsSenderSubjectAndBodyWithTheTermHighlighted()
		{
			ViewContentForm viewer = Open(1, mailHandle, textHandle);
			Control content = Find(viewer, "panDynamicViewScroll");

			Assert.NotNull(Box(content, "Paul Meier"));
			Assert.Equal(Color.Red, ColorOf(Box(content, "Angebot Preisliste"), "Angebot"));
			RichTextBox body = (RichTextBox)Find(viewer, "rtxtBody");
			Assert.Equal("Die Preisliste zum Angebot anbei", body.Text.Trim());
			Assert.Equal(Color.Red, ColorOf(body, "Angebot"));
			Assert.NotEqual(Color.Red, ColorOf(body, "Preisliste"));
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
			Assert.Equal(Color.Red, ColorOf(text, "Angebot"));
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
