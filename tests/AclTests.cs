using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.Connection;
using DalbeLia.SearchServer;
using DalbeLia.SearchServer.ACEStructControl;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// Access control as MainConsoleForm starts it after the licence check (AccessControlEntries, then
	/// AccessControlManager), on an account directory file named by BRAMERIA_ACCOUNTS (stand-in for the Windows
	/// accounts), with the HTTP command service on free loopback ports.
	/// </summary>
	[Collection("SearchServer")]
	public class AclTests : IDisposable
	{
		const string Anna = "S-1-5-21-7-7-7-1101";
		const string Technik = "S-1-5-21-7-7-7-2102";

		string root;
		string starter = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
		ServerConnection connection;
		XmlEscaper service;

		readonly ServerAccessControl access;

		public AclTests(ServerAccessControl access)
		{
			this.access = access;
			root = TestServer.Root("acl");
			File.WriteAllText(root + "accounts.xml", "<accounts>"
				+ "<user name='" + starter + "' sid='S-1-5-21-7-7-7-500' password='' />"
				+ "<user domain='BRAVO' name='anna' sid='" + Anna + "' password='anna01' fullname='Anna Berger' />"
				+ "<user domain='BRAVO' name='bernd' sid='S-1-5-21-7-7-7-1102' password='bernd02' />"
				+ "<user domain='BRAVO' name='carla' sid='S-1-5-21-7-7-7-1103' password='carla03' disabled='true' />"
				+ "<user domain='BRAVO' name='eva' sid='S-1-5-21-7-7-7-1104' password=\"eva's\" />"
				+ "<group domain='BRAVO' name='Technik' sid='" + Technik + "' description='Engineering'><member name='anna' /><member name='bernd' /></group>"
				+ "<acl path='\\\\fileserver\\daten\\'><allow sid='S-1-5-21-7-7-7-500' /></acl>"
				+ "<acl path='\\\\fileserver\\daten\\technik\\'><deny sid='" + Anna + "' /><allow sid='" + Technik + "' /></acl>"
				+ "<acl path='\\\\fileserver\\daten\\public\\'><allow sid='S-1-1-0' /></acl>"
				+ "</accounts>");
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", root + "accounts.xml");

			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			Settings.PrimaryPort = TestServer.FreePort();

			// SearchServerConsole.cs:152-153
			Settings.AccessControl = new AccessControlEntries();
			Settings.glbUserACLClass = new AccessControlManager(Environment.UserDomainName);
			connection = new ServerConnection("", 0, 0, true);
			service = new XmlEscaper(false);
			service.Start();
		}

		public void Dispose()
		{
			service.thWatcher.Abort();
			access.Start();
			TestServer.Stop(null, root);
		}

		bool Login(string user, string password)
		{
			connection.TheServer[0].sUser = user;
			connection.TheServer[0].sDomain = "BRAVO";
			connection.TheServer[0].sUPW = password;
			return connection.ServerAutoLogin();
		}

		string Request(string cmd)
		{
			connection.ResetServerError();
			connection.ResetServerParameter();
			connection.AddServerParameter("cmd", cmd);
			connection.AddServerParameter("userid", connection.TheServer[0].sUser);
			connection.AddServerParameter("domain", connection.TheServer[0].sDomain);
			return connection.HttpAutoRequest(connection.GetServerCall());
		}

		string InsertFile(string unc)
		{
			string xml = "<root><InsertData><InsertDefaultProps><FileUNC>" + unc + "</FileUNC></InsertDefaultProps><Text><TheText>Quarterly report</TheText></Text></InsertData></root>";
			return connection.FindXMLValue("NewHandle", CommandDispatcher.ExecuteCommand("insertdata " + xml, 1, "g10_intern").ToString());
		}

		[Fact]
		public void UserAndGroupListsHoldTheDirectorysAccounts()
		{
			AccessControlManager acl = Settings.glbUserACLClass;

			Assert.Equal(5, acl.UserTable.Count);
			Assert.Equal(starter, acl.TheSystemStarter.LName);
			AccountInfo anna = acl.FindUser("anna", "BRAVO");
			Assert.Equal(Anna, anna.LSID);
			Assert.Equal(new object[] { Technik }, anna.MemberOfGroup.ToArray());
			GroupEntry technik = (GroupEntry)acl.GroupTable[Technik];
			Assert.Equal("Technik", technik.LGroupName);
			Assert.Equal(2, technik.GroupUser.Count);
		}

		[Fact]
		public void DirectoryUserLogsOnWithHisPasswordAndCloseDbEndsTheSession()
		{
			Assert.True(Login("anna", "anna01"));
			Assert.DoesNotContain("anna01", connection.GetServerCall());
			int session = Convert.ToInt32(connection.TheServer[0].sSessionID);
			AclResult entry = (AclResult)Settings.glbUserACLClass.SessionTable[session];
			Assert.Equal(Anna, entry.LSID);

			Assert.Equal("True", connection.FindXMLValue("Logoff", Request("closedb")));
			Assert.False(Settings.glbUserACLClass.SessionTable.ContainsKey(session));
			// a short name and a password with a quote
			Assert.True(Login("eva", "eva's"));
		}

		[Fact]
		public void WrongPasswordUnknownAndDisabledUsersAreRefused()
		{
			Assert.False(Login("anna", "bernd02"));
			Assert.Equal(25, connection.GetServerError());
			Assert.False(Login("anna", "ANNA01"));
			Assert.False(Login("carla", "carla03"));
			Assert.False(Login("nobody", "anna01"));
			Assert.Single(Settings.glbUserACLClass.SessionTable);
		}

		[Fact]
		public void FtpServiceTakesADirectoryUserOnlyWithHisPassword()
		{
			Settings.SecondaryPort = TestServer.FreePort();
			FtpServerHost ftp = new FtpServerHost();
			ftp.StartClientThread();
			try
			{
				connection = new ServerConnection("127.0.0.1", Settings.PrimaryPort, Settings.SecondaryPort, false);
				connection.TheServer[0].sUser = "anna";
				connection.TheServer[0].sDomain = "BRAVO";
				connection.TheServer[0].sUPW = "bernd02";
				Assert.False(connection.ConnectFTPServer());
				connection.TheServer[0].sUPW = "anna01";
				Assert.True(connection.ConnectFTPServer());
				connection.CloseFTPServer();
			}
			finally
			{
				ftp.Shutdown();
			}
		}

		[Fact]
		public void SelectLeavesOutTheHitsOfFilesTheSessionUserMayNotRead()
		{
			string denied = InsertFile("\\\\fileserver\\daten\\technik\\Plan.txt");
			string open = InsertFile("\\\\fileserver\\daten\\public\\Liste.txt");
			string unlisted = InsertFile("\\\\otherserver\\share\\Notiz.txt");

			// without a session: the server's own user (session 0), who may read all of \\fileserver\daten
			string[] hits = connection.FindXMLValue("_g10_Handles", Request("select * where quarterly")).Split(';');
			Array.Sort(hits);
			Assert.Equal(new string[] { denied, open }, hits);
			Assert.True(Login("anna", "anna01"));
			Assert.Equal(open, connection.FindXMLValue("_g10_Handles", Request("select * where quarterly")));
		}

		[Fact]
		public void AdminScreensShowTheAccounts()
		{
			UserGroupsForm users = new UserGroupsForm(Settings.glbUserACLClass);
			users.Show();
			ListView list = (ListView)Field(users, "lvUserSystem");
			TreeView groups = (TreeView)Field(users, "treeGroups");
			Assert.Equal(5, list.Items.Count);
			Assert.Equal("anna", list.Items[0].Text);
			Assert.Equal("BRAVO\\anna", list.Items[0].SubItems[1].Text);
			Assert.Equal("Technik(" + Technik + ")", groups.Nodes[0].Text);
			users.Close();

			AccessCheckForm check = new AccessCheckForm();
			check.Show();
			Assert.Equal(starter, Field(check, "txtUser").Text);
			Field(check, "txtUser").Text = "anna";
			Field(check, "txtDomain").Text = "bravo";
			Field(check, "txtPassword").Text = "anna01";
			typeof(AccessCheckForm).GetMethod("btnLogin_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(check, new object[] { null, EventArgs.Empty });
			Assert.Equal(Anna, Field(check, "lblSID").Text);
			Assert.Contains("Member of: " + Technik, Field(check, "rtfBox").Text);
			// log off, then a wrong password: refused, and Login stays open for another try
			Call(check, "btnLogoff_Click");
			Field(check, "txtPassword").Text = "falsch";
			Call(check, "btnLogin_Click");
			Assert.False(Field(check, "btnAclTest").Enabled);
			Assert.True(Field(check, "btnLogin").Enabled);
			check.Close();
			// the ACL test of a path whose key is an Outlook EntryID (48 hex digits), with no Outlook profile
			Assert.False(Settings.glbUserACLClass.CheckAccess(Anna, "\\\\host\\" + new string('A', 48) + "\\Inbox", "BRAVO"));
		}
	}
}
