using System;
using System.IO;
using BrameRia.Connection;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// ServerConnection against the server's HTTP command service and FTP service, on free loopback ports,
	/// the server reached through the connection's server entry.
	/// </summary>
	[Collection("SearchServer")]
	public class ConnectionTests : IDisposable
	{
		const string Letter = "<root><InsertData><Letter><Sender>Paul Meier</Sender><Subject>Quarterly invoice overdue</Subject></Letter></InsertData></root>";

		string root;
		ServerConnection connection;

		public ConnectionTests()
		{
			root = TestServer.Root("connection");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			Settings.PrimaryPort = TestServer.FreePort();
			Settings.SecondaryPort = TestServer.FreePort();
			// as Settings.ServerLink and the client's AppState.Connection are made: one entry, this computer
			connection = new ServerConnection("", 0, 0, true);
		}

		public void Dispose()
		{
			TestServer.Stop(null, root);
		}

		string Request(string cmd, string name, string value)
		{
			connection.ResetServerError();
			connection.ResetServerParameter();
			connection.AddServerParameter("cmd", cmd);
			if (name != null)
			{
				connection.AddServerParameter(name, value);
			}
			return connection.HttpAutoRequest(connection.GetServerCall());
		}

		[Fact]
		public void SelectOverHttpReadsHitsAndErrorState()
		{
			XmlEscaper service = new XmlEscaper(false);
			service.Start();
			try
			{
				Assert.Equal(1, connection.CountServerConnections());
				Assert.True(connection.ServerIsAliveTest());
				string handle = connection.FindXMLValue("NewHandle", Request("insertdata", "xml", Letter));

				string hits = Request("select * where invoice", null, null);
				Assert.False(connection.IsServerError());
				Assert.Equal("1", connection.FindXMLValue("_g10_HitCount", hits));
				Assert.Equal(handle, connection.FindXMLValue("_g10_Handles", hits));

				Request("frobnicate", null, null);
				Assert.True(connection.IsServerError());
				Assert.Equal(20, connection.GetServerError());
			}
			finally
			{
				service.thWatcher.Abort();
			}
		}

		[Fact]
		public void ServerThatDoesNotAnswerIsAnErrorAndNotAlive()
		{
			Assert.Equal("", Request("select * where invoice", null, null));
			Assert.True(connection.IsServerError());
			Assert.Equal(97, connection.GetServerError());
			Assert.False(connection.ServerIsAliveTest());
		}

		[Fact]
		public void ServerRunningInProcessIsAskedThroughTheBridge()
		{
			BridgeForm bridge = new BridgeForm();
			connection.TheServer[0].bServerRunsAtDLL = true;
			connection.SetTheBridge(new BridgeHandle(bridge.HandleCommand));
			string handle = connection.FindXMLValue("NewHandle", Request("insertdata", "xml", Letter));

			Assert.Equal(handle, connection.FindXMLValue("_g10_Handles", Request("select * where invoice", null, null)));
			Assert.True(connection.IsServerLocal());
			bridge.Dispose();
		}

		[Fact]
		public void LoginWithUnknownAccountIsRefused()
		{
			XmlEscaper service = new XmlEscaper(false);
			service.Start();
			try
			{
				connection.TheServer[0].sUser = "nobody";
				connection.TheServer[0].sUPW = "wrong";
				Assert.False(connection.ServerAutoLogin());
				Assert.False(connection.IsServerLoginOK());
			}
			finally
			{
				service.thWatcher.Abort();
			}
		}

		[Fact]
		public void UploadedImportFileArrivesInFtpHomeWithIpiAndComesBack()
		{
			FtpServerHost ftp = new FtpServerHost();
			ftp.StartClientThread();
			try
			{
				// as FirstImportForm.RunFirstImport uploads a file and its side file
				string file = root + "report.txt";
				File.WriteAllText(file, "Quarterly report");
				File.WriteAllText(file + ".ipi", "FileName=report.txt;");
				Assert.True(connection.ConnectFTPServer());
				Assert.Equal(0, connection.UploadFileForImport(file, false, false, "20240101120000report.txt"));
				Assert.Equal(0, connection.UploadFileForImport(file + ".ipi", false, false));

				string home = root + "FTPHome" + Path.DirectorySeparatorChar;
				Assert.Equal("Quarterly report", File.ReadAllText(home + "20240101120000report.txt"));
				Assert.Equal("FileName=report.txt;", File.ReadAllText(home + "report.txt.ipi"));
				Assert.True(connection.GetFileFromServerArchive("20240101120000report.txt", root + "back.txt", false));
				Assert.Equal("Quarterly report", File.ReadAllText(root + "back.txt"));
				connection.CloseFTPServer();
			}
			finally
			{
				ftp.Shutdown();
			}
		}

		[Fact]
		public void ArchivedOriginalIsHandedOutAndMissingOneIsNot()
		{
			FtpServerHost ftp = new FtpServerHost();
			ftp.StartClientThread();
			try
			{
				// the client opens a hit of another server: <handle>_org<ext> from the archive
				File.WriteAllText(Settings.DataFolder + "Archiv\\12_org.txt", "Original");
				Assert.True(connection.ConnectFTPServer());
				Assert.True(connection.GetFileFromServerArchive("12_org.txt", root + "12.txt", false));
				Assert.Equal("Original", File.ReadAllText(root + "12.txt"));
				Assert.False(connection.GetFileFromServerArchive("13_org.txt", root + "13.txt", false));
				connection.CloseFTPServer();
			}
			finally
			{
				ftp.Shutdown();
			}
		}
	}
}
