using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BrameRia.RedDog;
using BrameRia.RedDog.PrioList;
using Crownwood.DotNetMagic.Controls;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	[Collection("SearchServer")]
	public class ClientStartTests : IDisposable
	{
		string root;
		XmlEscaper service;
		// written by the main window when it closes (SearchSettings.Save)
		string settingsFile = Application.StartupPath + "\\Settings.xml";

		public ClientStartTests()
		{
			root = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(root);
			File.Delete(settingsFile);
			File.WriteAllText(root + "accounts.xml", "<accounts><user name='" + System.Security.Principal.WindowsIdentity.GetCurrent().Name + "' sid='S-1-5-21-7-7-7-500' password='' />"
				+ "<acl path='\\\\srv\\share\\'><allow sid='S-1-1-0' /></acl></accounts>");
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", root + "accounts.xml");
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
			Settings.AccessControl = new DalbeLia.SearchServer.ACEStructControl.AccessControlEntries();
			Settings.glbUserACLClass = new DalbeLia.SearchServer.ACEStructControl.AccessControlManager(Environment.UserDomainName);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Settings.PrimaryPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
		}

		public void Dispose()
		{
			File.Delete(settingsFile);
			if (service != null)
				service.thWatcher.Abort();
			AppState.PriorityList = null;
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", null);
			Settings.AccessControl = null;
			Settings.glbUserACLClass = null;
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Directory.Delete(root, true);
		}

		static string Insert(string data)
		{
			return XmlText.ExtractXmlElement("NewHandle", CommandDispatcher.ExecuteCommand("insertdata <root><InsertData>" + data + "</InsertData></root>", 1, "g10_intern").ToString());
		}

		static string Doc(string name, DateTime lastWrite, string text)
		{
			return Insert("<InsertDefaultProps><ImportedFrom>" + SystemInformation.ComputerName + "</ImportedFrom><Directory>\\\\srv\\share</Directory><FileName>" + name + "</FileName><Extension>.txt</Extension>"
				+ "<FileUNC>\\\\srv\\share\\" + name + "</FileUNC><LastWrite>" + lastWrite.ToString("yyyy-MM-dd HH:mm:ss") + "</LastWrite><LastWriteUtc>" + lastWrite.ToUniversalTime().ToString("s") + "</LastWriteUtc></InsertDefaultProps>"
				+ "<Text><TheText>" + text + "</TheText></Text>");
		}

		SearchForm Start()
		{
			service = new XmlEscaper(false);
			service.Start();
			AppState.Connection.SetSelectedIndex(0);
			AppState.Connection.TheServer[0].sServerName = "127.0.0.1";
			AppState.Connection.TheServer[0].iPort = Settings.PrimaryPort;
			AppState.Connection.TheServer[0].bIsLoggedIn = true;
			AppState.PendingItems.Clear();
			AppState.IsStopRequested = false;
			AppState.PriorityList = new PriorityStore();
			SearchForm form = new SearchForm("de");
			form.Show();
			return form;
		}

		static T F<T>(object owner, string name)
		{
			return (T)typeof(SearchForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		// typed into the search line and Enter
		static void Search(SearchForm form, string text)
		{
			ComboBox line = F<ComboBox>(form, "ScopeComboBox");
			line.Text = text;
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(line, new object[] { new KeyPressEventArgs('\r') });
		}

		[Fact]
		public void SearchLineShowsTheHitsGroupedByDate()
		{
			Doc("Angebot.txt", DateTime.Now, "Angebot Preisliste");
			Doc("Bericht.txt", new DateTime(2019, 3, 1, 10, 0, 0), "Bericht zum Angebot");
			Doc("Notiz.txt", DateTime.Now.AddDays(-1), "Termin Notiz");
			SearchForm form = Start();

			Search(form, "angebot");

			TreeControl tree = F<TreeControl>(form, "itemTree");
			Assert.Equal(2, tree.Nodes.Count);
			Assert.StartsWith("Heute  ( 1 Treffer )", tree.Nodes[0].Text);
			Assert.EndsWith("    Angebot.txt", tree.Nodes[0].Nodes[0].Text);
			Assert.StartsWith("Älter  ( 1 Treffer )", tree.Nodes[1].Text);
			Assert.Equal("2019-03-01 10:00:00    Bericht.txt", tree.Nodes[1].Nodes[0].Text);
			form.KeepTempFiles = true;
			form.Dispose();
		}

		[Fact]
		public void SearchWithoutMatchShowsNoHitsAndSaysSo()
		{
			Doc("Angebot.txt", DateTime.Now, "Angebot Preisliste");
			SearchForm form = Start();
			Search(form, "angebot");
			string notice = null;
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == "Hinweis") { notice = f.Text; answer.Stop(); f.Close(); return; }
			};
			answer.Start();

			Search(form, "zebra");

			answer.Dispose();
			Assert.Equal("Hinweis", notice);
			Assert.Empty(F<TreeControl>(form, "itemTree").Nodes);
			Assert.Equal("0 von 0", F<Label>(form, "displayCountLabel").Text);
			form.KeepTempFiles = true;
			form.Dispose();
		}

		[Fact]
		public void DoubleClickOnAHitOpensTheViewer()
		{
			Doc("Angebot.txt", DateTime.Now, "Angebot Preisliste");
			SearchForm form = Start();
			Search(form, "angebot");
			TreeControl tree = F<TreeControl>(form, "itemTree");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];

			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });

			Form viewer = null;
			foreach (Form f in Application.OpenForms)
				if (f is BrameRia.RedDog.ViewContent_V2.ViewContentForm)
					viewer = f;
			Assert.NotNull(viewer);
			viewer.Close();
			form.KeepTempFiles = true;
			form.Dispose();
		}
	}
}
