using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.RedDog;
using DalbeLia.SearchServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The server setup the test classes share: started as MainConsoleForm starts it after the licence check.
	/// </summary>
	static class TestServer
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		// a new temporary folder "<prefix>-<guid>/"
		public static string Root(string prefix)
		{
			string root = Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(root);
			return root;
		}

		// what SetDriveRoot makes of the product folder, and the folders the constructor creates
		public static void DataFolders(string root)
		{
			Settings.ClearAll();
			Settings.ProductCode = root;
			Settings.DataFolder = root + "Data" + Path.DirectorySeparatorChar;
			ServerUtilities.CreateDataFolders();
			Directory.CreateDirectory(Settings.DataFolder);
		}

		// the database dialog with the name "testdb" and free ports, one of its buttons pressed; then the side indexes
		public static void Database(string button)
		{
			LoadDatabaseForm dialog = new LoadDatabaseForm();
			Field(dialog, "txtLoad").Text = "testdb";
			Field(dialog, "txtIPPort").Text = FreePort().ToString();
			Field(dialog, "txtIPPortFTP").Text = FreePort().ToString();
			Call(dialog, button);
			dialog.Dispose();
			IndexBuilder.BuildIndexes(false, Settings.DataFolder + Settings.SavePath);
		}

		// the server saved, stopped and started again with the database
		public static void Restart(string root)
		{
			Settings.SaveAll(true);
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Settings.DataFolder = root + "Data" + Path.DirectorySeparatorChar;
			Database("cmdLoadGM_Click");
		}

		// the HTTP command service on a free loopback port
		public static XmlEscaper StartService()
		{
			Settings.PrimaryPort = FreePort();
			XmlEscaper service = new XmlEscaper(false);
			service.Start();
			return service;
		}

		// the client's connection: the service as a logged-in server entry
		public static void ConnectClient()
		{
			AppState.Connection.SetSelectedIndex(0);
			AppState.Connection.TheServer[0].sServerName = "127.0.0.1";
			AppState.Connection.TheServer[0].iPort = Settings.PrimaryPort;
			AppState.Connection.TheServer[0].bIsLoggedIn = true;
		}

		// the service (if any) stopped, the engine's state cleared, the folder removed
		public static void Stop(XmlEscaper service, string root)
		{
			if (service != null)
			{
				service.thWatcher.Abort();
			}
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Directory.Delete(root, true);
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		// a control of a form by its field name
		public static Control Field(object form, string name)
		{
			return (Control)form.GetType().GetField(name, Private).GetValue(form);
		}

		// a method of an object, by default as an event handler (null, EventArgs.Empty)
		public static object Call(object target, string method, params object[] arguments)
		{
			if (arguments.Length == 0)
			{
				arguments = new object[] { null, EventArgs.Empty };
			}
			return target.GetType().GetMethod(method, Private).Invoke(target, arguments);
		}
	}
}
