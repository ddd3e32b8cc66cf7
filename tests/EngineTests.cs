using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	// The server's parts are static: every test that starts them belongs to this one collection (not run in parallel).
	[CollectionDefinition("SearchServer", DisableParallelization = true)]
	public class SearchServerCollection : ICollectionFixture<ServerAccessControl>
	{
	}

	/// <summary>
	/// The access control that MainConsoleForm starts first (SearchServerConsole.cs:152-153), on an account directory
	/// in which the user who runs the tests may read every file.
	/// </summary>
	public class ServerAccessControl
	{
		readonly string accounts = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "accounts-" + System.Guid.NewGuid().ToString("N") + ".xml");

		public ServerAccessControl()
		{
			System.IO.File.WriteAllText(accounts, "<accounts><user name='" + System.Security.Principal.WindowsIdentity.GetCurrent().Name
				+ "' sid='S-1-5-21-7-7-7-500' password='' /><acl path=''><allow sid='S-1-1-0' /></acl></accounts>");
			Start();
		}

		public void Start()
		{
			System.Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", accounts);
			DalbeLia.SearchServer.Settings.AccessControl = new DalbeLia.SearchServer.ACEStructControl.AccessControlEntries();
			DalbeLia.SearchServer.Settings.glbUserACLClass = new DalbeLia.SearchServer.ACEStructControl.AccessControlManager(System.Environment.UserDomainName);
		}
	}

	/// <summary>
	/// The engine and its HTTP command service, started as MainConsoleForm does after the licence check:
	/// data folders, a database made with LoadDatabaseForm, the side indexes, then the commands.
	/// </summary>
	[Collection("SearchServer")]
	public class EngineTests : IDisposable
	{
		const string Letter = "<root><InsertData><Letter><Sender>Paul Meier</Sender><Subject>Quarterly invoice overdue</Subject></Letter></InsertData></root>";
		const string Note = "<root><InsertData><Letter><Sender>Anna Berg</Sender><Subject>Invoice paid</Subject></Letter></InsertData></root>";

		string root;
		BridgeForm bridge;

		public EngineTests()
		{
			root = TestServer.Root("engine");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			bridge = new BridgeForm();
		}

		public void Dispose()
		{
			bridge.Dispose();
			TestServer.Stop(null, root);
		}

		string Command(string cmd, string name, string value)
		{
			SortedList arguments = new SortedList();
			arguments.Add("cmd", cmd);
			if (name != null)
			{
				arguments.Add(name, value);
			}
			return bridge.HandleCommand(arguments, "");
		}

		static string Tag(string name, string xml)
		{
			Match match = Regex.Match(xml, "<" + name + ">(.*?)</" + name + ">", RegexOptions.Singleline);
			return match.Success ? match.Groups[1].Value : null;
		}

		string Insert(string xml)
		{
			return Tag("NewHandle", Command("insertdata", "xml", xml));
		}

		[Fact]
		public void InsertedDocumentIsFoundByWordAndFieldAndFetched()
		{
			string handle = Insert(Letter);

			// in process, as the importers and the command console send it
			Assert.Equal("1 Hits " + handle + ";", CommandDispatcher.ExecuteCommand("select * where invoice", 1, "g10_intern").ToString());

			string byField = Command("select * where subject=overdue", null, null);
			Assert.Equal("0", Tag("_g10_ErrorCode", byField));
			Assert.Equal("1", Tag("_g10_HitCount", byField));
			Assert.Equal(handle, Tag("_g10_Handles", byField));
			Assert.Equal("0", Tag("_g10_HitCount", Command("select * where sender=overdue", null, null)));
			// a word whose first letter no indexed word has
			Assert.Equal("0", Tag("_g10_HitCount", Command("select * where xylophon", null, null)));

			string fetched = Command("fetch " + handle, null, null);
			Assert.Equal("Paul Meier", Tag("Sender", fetched));
			Assert.Equal("Quarterly invoice overdue", Tag("Subject", fetched));

			// a phrase with no sentence end after it
			Assert.Equal(handle, Tag("_g10_Handles", Command("select * where '$quarterly invoice$'", null, null)));
			// a teaser of a handle that is not in the index fails; later fetches stay without properties
			Assert.Equal("9999", Tag("_g10_ErrorCode", Command("fetchteaser 999", null, null)));
			Assert.DoesNotContain("<_g10_props>", Command("fetch " + handle, null, null));
		}

		[Fact]
		public void DocumentInsertedAgainOnItsHandleIsFoundByItsNewWordsOnly()
		{
			string handle = Insert(Letter);
			TestServer.Restart(root);

			string updated = Insert("<root><InsertData><Letter hdl=\"" + handle + "\"><Subject>Quarterly invoice settled</Subject></Letter></InsertData></root>");

			Assert.Equal(updated, Tag("_g10_Handles", Command("select * where settled", null, null)));
			Assert.Equal("0", Tag("_g10_HitCount", Command("select * where overdue", null, null)));
			Assert.Equal("Quarterly invoice settled", Tag("Subject", Command("fetch " + updated, null, null)));
			// on a handle of another structure: the insert's error reaches the client
			Assert.Equal("834", Tag("_g10_ErrorCode", Command("insert", "xml", "<root><InsertData><Memo hdl=\"" + updated + "\"><Text>Note</Text></Memo></InsertData></root>")));
		}

		[Fact]
		public void RankselectPutsTheDocumentWithMoreMatchingWordsFirst()
		{
			string note = Insert(Note);
			string letter = Insert(Letter);

			string ranked = Command("rankselect * where invoice and meier", null, null);

			Assert.Equal("2", Tag("_g10_HitCount", ranked));
			Assert.Equal(letter + ";" + note, Tag("_g10_Handles", ranked));
			Assert.Equal("2", Tag("_g10_HitCount", Command("rankselect * where invoice and meier and paul and quarterly and overdue and anna and berg and paid", null, null)));
			// an excluding condition first, then a positive one
			Assert.Equal("1 Hits " + letter + ";", CommandDispatcher.ExecuteCommand("select * where subject=!paid and invoice", 1, "g10_intern").ToString());
		}

		[Fact]
		public void SelectGivesThePageFromItsStartAndAFailedSelectLeavesNoOptionsBehind()
		{
			string first = Insert(Letter);
			Insert(Note);
			Insert(Letter);
			SortedList arguments = new SortedList();
			arguments.Add("cmd", "select * where invoice");
			arguments.Add("_g10_hdlstart", "3");
			string last = bridge.HandleCommand(arguments, "");
			Assert.Equal("0", Tag("_g10_ErrorCode", last));
			Assert.Equal(first, Tag("_g10_Handles", last));

			arguments["_g10_hdlstart"] = "x";
			arguments.Add("_g10_withstruct", "true");
			arguments.Add("_g10_highlightlist", "true");
			Assert.Equal("9999", Tag("_g10_ErrorCode", bridge.HandleCommand(arguments, "")));
			string plain = Command("select * where invoice", null, null);
			Assert.DoesNotContain(":", Tag("_g10_Handles", plain));
			Assert.Null(Tag("_g10_HighLightList", plain));
			Assert.Equal("0", Tag("_g10_ErrorCode", Command("buildcouplefields", null, null)));
		}

		[Fact]
		public void DeletedHandleIsNoLongerFound()
		{
			string letter = Insert(Letter.Replace("<InsertData>", "<InsertData><InsertDefaultProps><LastWriteUtc>2020-01-02T10:00:00</LastWriteUtc></InsertDefaultProps>"));
			string note = Insert(Note);

			Assert.Equal("0", Tag("_g10_ErrorCode", Command("deletehandle", "handle", letter)));

			Assert.Equal(note, Tag("_g10_Handles", Command("select * where invoice", null, null)));
			Assert.Equal("0", Tag("_g10_HitCount", Command("select * where meier", null, null)));
		}

		[Fact]
		public void AssoListsTheWordsOfHitsThatHoldAWordWithAnUnusedFirstCharacter()
		{
			Insert(Letter.Replace("Paul Meier", "Paul Meier (anna@berg.example)"));

			string asso = Command("asso invoice", null, null);
			Assert.Equal("0", Tag("_g10_ErrorCode", asso));
			Assert.Contains(">example<", Tag("_g10_Words", asso));
		}

		[Fact]
		public void SavedIndexIsLoadedAgainAndAnswersTheSameSelect()
		{
			string handle = Insert(Letter);
			string before = Command("select * where subject=invoice", null, null);
			// one archive entry, as the AutoImporter makes it (the shipped SearchServer.xml has IsArchiveEnabled true)
			Settings.IsArchiveEnabled = true;
			File.WriteAllText(root + "memo.txt", "Walrus census");
			File.WriteAllText(root + "memo.txt.ipi", "ImportedFrom=PC1;\nDirectory=C:\\Docs;\nFileName=memo.txt;\n");
			new AutoImporter().ImportFile(root, "memo.txt.ipi", "memo.txt", "", "");

			TestServer.Restart(root);

			Assert.StartsWith("<Versions>1</Versions>", CommandDispatcher.ExecuteCommand("versioninarchiv pc1|c:\\docs\\memo.txt", 1, "g10_intern").ToString());

			string after = Command("select * where subject=invoice", null, null);
			Assert.Equal(handle, Tag("_g10_Handles", after));
			Assert.Equal(Tag("_g10_HitCount", before), Tag("_g10_HitCount", after));
			Assert.Equal("Paul Meier", Tag("Sender", Command("fetch " + handle, null, null)));
		}

		[Fact]
		public void BrowseGivesTheUnixFolderOfTheDatabaseWhichThenLoads()
		{
			string handle = Insert(Letter);
			Settings.SaveAll(true);
			string folder = root + "Data/testdb";
			string picked = null;
			LoadDatabaseForm dialog = new LoadDatabaseForm();
			TestServer.Field(dialog, "txtIPPort").Text = TestServer.FreePort().ToString();
			TestServer.Field(dialog, "txtIPPortFTP").Text = TestServer.FreePort().ToString();
			// the user in the folder picker: the drive "/", then folder by folder down to the database's, then OK
			Timer user = new Timer();
			user.Interval = 100;
			user.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is PathSelectDialog && form.Visible)
					{
						user.Stop();
						TreeView tree = (TreeView)TestServer.Field(form, "treeView1");
						TreeNodeCollection nodes = tree.Nodes;
						foreach (string name in folder.Split('/'))
						{
							foreach (TreeNode node in nodes)
							{
								if (node.Text == (name.Length == 0 ? "/" : name))
								{
									tree.SelectedNode = node;
									node.Expand();
									nodes = node.Nodes;
									break;
								}
							}
						}
						picked = ((PathSelectDialog)form).SelectedPath;
						((Button)TestServer.Field(form, "bOK")).PerformClick();
						return;
					}
				}
			};
			user.Start();
			TestServer.Call(dialog, "cmdBrowse_Click");
			Assert.Equal(folder, picked);
			Assert.Equal("testdb", TestServer.Field(dialog, "txtLoad").Text);

			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Settings.DataFolder = root + "Data/";
			TestServer.Call(dialog, "cmdLoadGM_Click");
			dialog.Dispose();
			IndexBuilder.BuildIndexes(false, Settings.DataFolder + Settings.SavePath);
			Assert.Equal(handle, Tag("_g10_Handles", Command("select * where invoice", null, null)));
		}

		[Fact]
		public void HttpServiceAnswersSelectAndErrors()
		{
			string handle = Insert(Letter);
			XmlEscaper service = TestServer.StartService();
			int timeout = Settings.ConnectTimeoutMs;
			try
			{
				string url = "http://127.0.0.1:" + Settings.PrimaryPort + "/g10_wsc.htm";
				WebClient client = new WebClient();

				string hits = Encoding.UTF8.GetString(client.DownloadData(url + "?cmd=" + Uri.EscapeDataString("select * where invoice") + "&sessionid=1"));
				Assert.StartsWith("<?xml", hits);
				Assert.Equal("0", Tag("_g10_ErrorCode", hits));
				Assert.Equal(handle, Tag("_g10_Handles", hits));

				client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
				string unknown = client.UploadString(url, "cmd=frobnicate+now");
				Assert.Equal("20", Tag("_g10_ErrorCode", unknown));

				string broken = Encoding.UTF8.GetString(new WebClient().DownloadData(url));
				Assert.Equal("10", Tag("_g10_ErrorCode", broken));

				// a select without where, or without its condition: the engine's own error
				Assert.Equal("151", Tag("_g10_ErrorCode", client.DownloadString(url + "?cmd=select")));
				Assert.Equal("152", Tag("_g10_ErrorCode", client.DownloadString(url + "?cmd=" + Uri.EscapeDataString("select * where"))));

				// a client that never ends its header holds the service only until its read times out
				Settings.ConnectTimeoutMs = 1000;
				System.Net.Sockets.TcpClient stalled = new System.Net.Sockets.TcpClient("127.0.0.1", Settings.PrimaryPort);
				byte[] partial = Encoding.ASCII.GetBytes("GET /g10_wsc.htm?cmd=isalive HTTP/1.0\r\n");
				stalled.GetStream().Write(partial, 0, partial.Length);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "?cmd=isalive");
				request.Timeout = 20000;
				request.GetResponse().Close();
				stalled.Close();
			}
			finally
			{
				Settings.ConnectTimeoutMs = timeout;
				service.thWatcher.Abort();
			}
		}
	}
}
