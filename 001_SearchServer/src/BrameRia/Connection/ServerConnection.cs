using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DalbeLia.Importer;
using DalbeLia.SearchServer;

namespace BrameRia.Connection
{
	/// <summary>
	/// Verbindung zu den eingetragenen Suchservern (RedDogDB.xml): Befehle über HTTP (g10_wsc.htm) oder
	/// im selben Prozess über die Bridge, Login mit Schlüsselaustausch, Dateien über FTP.
	/// </summary>
	public class ServerConnection
	{
		/// <summary>
		/// Ein Server der Liste
		/// </summary>
		public class ServerEntry
		{
			public string sDescription = "Local Server";
			public string sServerName = "localhost";
			public int iPort = Settings.PrimaryPort;
			public int iFTPPort = Settings.SecondaryPort;
			public int iPacketSize = 8 * 1024;
			public string sUser = "";
			public string sUPW = "";
			public string sDomain = "";
			public string sServerDatabase = "";
			public bool bServerRunsAtDLL = false;
			public bool bIsLoggedIn = false;
			public string sSessionID = "";
			public bool bResultsLoaded = false;
		}

		public ServerEntry[] TheServer;
		private int selectedIndex = 0;
		private NameValueCollection serverParameter = new NameValueCollection();
		private int serverError = 0;
		private string serverErrorText = "";
		private BridgeHandle theBridge = null;
		private SocketConnection ftpClient = null;

		/// <summary>
		/// Liest die Serverliste aus RedDogDB.xml; ohne Liste gilt der angegebene Server (Vorgabe: dieser Rechner).
		/// </summary>
		public ServerConnection(string ServerName, int Port, int FTPPort, bool ReadConnections)
		{
			ArrayList list = new ArrayList();
			string fileName = Path.Combine(Application.StartupPath, "RedDogDB.xml");
			if(ReadConnections && File.Exists(fileName))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(fileName);
				foreach(XmlNode node in xmlDoc.DocumentElement.SelectNodes("Connection"))
				{
					ServerEntry entry = new ServerEntry();
					foreach(XmlNode sNode in node)
					{
						switch(sNode.Name.ToLower())
						{
							case "name":entry.sDescription = sNode.InnerText;break;
							case "serverip":entry.sServerName = sNode.InnerText;break;
							case "serverwwwport":entry.iPort = Convert.ToInt32(sNode.InnerText);break;
							case "serverftpport":entry.iFTPPort = Convert.ToInt32(sNode.InnerText);break;
							case "paketsize":entry.iPacketSize = Convert.ToInt32(sNode.InnerText);break;
							case "user":entry.sUser = sNode.InnerText;break;
							case "passwort":entry.sUPW = StringCipher.UnprotectPassword(sNode.InnerText);break;
							case "domain":entry.sDomain = sNode.InnerText;break;
							case "serverdatabase":entry.sServerDatabase = sNode.InnerText;break;
							case "serverrunsatdll":entry.bServerRunsAtDLL = Convert.ToBoolean(sNode.InnerText);break;
						}
					}
					list.Add(entry);
				}
			}
			if(list.Count == 0)
			{
				ServerEntry entry = new ServerEntry();
				if(ServerName.Length > 0) entry.sServerName = ServerName;
				if(Port > 0) entry.iPort = Port;
				if(FTPPort > 0) entry.iFTPPort = FTPPort;
				list.Add(entry);
			}
			TheServer = (ServerEntry[])list.ToArray(typeof(ServerEntry));
		}

		public int CountServerConnections()
		{
			return TheServer.Length;
		}

		public int GetSelectedIndex()
		{
			return selectedIndex;
		}

		public void SetSelectedIndex(int Index)
		{
			selectedIndex = Index;
		}

		public string GetIndexName(int Index)
		{
			return TheServer[Index].sDescription;
		}

		public string GetServerName()
		{
			return TheServer[selectedIndex].sServerName;
		}

		public string GetServerDatabase()
		{
			return TheServer[selectedIndex].sServerDatabase;
		}

		/// <summary>
		/// true, wenn der gewählte Server auf diesem Rechner läuft (Dateien dann direkt statt über FTP)
		/// </summary>
		public bool IsServerLocal()
		{
			string name = TheServer[selectedIndex].sServerName.ToLower();
			return TheServer[selectedIndex].bServerRunsAtDLL || name == "localhost" || name == "127.0.0.1" || name == SystemInformation.ComputerName.ToLower();
		}

		public BridgeHandle GetTheBridge()
		{
			return theBridge;
		}

		public void SetTheBridge(BridgeHandle Bridge)
		{
			theBridge = Bridge;
		}

		public void ResetServerError()
		{
			serverError = 0;
			serverErrorText = "";
		}

		public void ResetServerParameter()
		{
			serverParameter.Clear();
		}

		public void AddServerParameter(string Name, string Value)
		{
			serverParameter.Add(Name, Value);
		}

		/// <summary>
		/// URL des Befehls an den gewählten Server mit allen Parametern (und der Sitzung, sofern angemeldet)
		/// </summary>
		public string GetServerCall()
		{
			ServerEntry server = TheServer[selectedIndex];
			StringBuilder call = new StringBuilder("http://" + server.sServerName + ":" + server.iPort + "/g10_wsc.htm?");
			foreach(string name in serverParameter.AllKeys)
			{
				call.Append(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(serverParameter[name]) + "&");
			}
			if(server.sSessionID.Length > 0 && serverParameter["sessionid"] == null)
			{
				call.Append("sessionid=" + Uri.EscapeDataString(server.sSessionID) + "&");
			}
			return call.ToString(0, call.Length - 1);
		}

		/// <summary>
		/// Schickt den Befehl: im Prozess über die Bridge, sonst per GET (oder POST, wenn länger als die Paketgröße).
		/// Liefert die XML-Antwort und merkt sich deren Fehlercode.
		/// </summary>
		public string HttpAutoRequest(string ServerCall)
		{
			string response = "";
			ServerEntry server = TheServer[selectedIndex];
			int q = ServerCall.IndexOf('?');
			try
			{
				if(server.bServerRunsAtDLL && theBridge != null)
				{
					SortedList arguments = new SortedList();
					foreach(string pair in ServerCall.Substring(q + 1).Split('&'))
					{
						int e = pair.IndexOf('=');
						arguments[Uri.UnescapeDataString(pair.Substring(0, e))] = Uri.UnescapeDataString(pair.Substring(e + 1));
					}
					response = theBridge(arguments, Settings.DataFolder + "Archiv\\");
				}
				else
				{
					WebClient browser = new WebClient();
					if(ServerCall.Length <= server.iPacketSize)
					{
						response = Encoding.UTF8.GetString(browser.DownloadData(ServerCall));
					}
					else
					{
						browser.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
						response = Encoding.UTF8.GetString(browser.UploadData(ServerCall.Substring(0, q), Encoding.ASCII.GetBytes(ServerCall.Substring(q + 1))));
					}
				}
			}
			catch(Exception err)
			{
				serverError = 97;
				serverErrorText = err.Message;
				return "";
			}
			string code = FindXMLValue("_g10_ErrorCode", response);
			if(code.Length > 0 && code != "0")
			{
				serverError = Convert.ToInt32(code);
				serverErrorText = FindXMLValue("_g10_ErrorPrivateSolution", response);
			}
			return response;
		}

		public bool IsServerError()
		{
			return serverError != 0;
		}

		public int GetServerError()
		{
			return serverError;
		}

		public string BuildServerErrorString()
		{
			return "Server Error Number: " + serverError + "\n" + serverErrorText;
		}

		/// <summary>
		/// Inhalt des ersten Elements TagName in der Antwort ("" wenn keins da ist)
		/// </summary>
		public string FindXMLValue(string TagName, string XmlText)
		{
			int start = XmlText.IndexOf("<" + TagName + ">");
			if(start < 0) return "";
			start += TagName.Length + 2;
			int end = XmlText.IndexOf("</" + TagName + ">", start);
			return end < 0 ? "" : XmlText.Substring(start, end - start);
		}

		public bool ServerIsAliveTest()
		{
			ResetServerError();
			ResetServerParameter();
			AddServerParameter("cmd", "isalive");
			string response = HttpAutoRequest(GetServerCall());
			return !IsServerError() && response.Length > 0;
		}

		public bool IsServerLoginOK()
		{
			return TheServer[selectedIndex].bIsLoggedIn;
		}

		/// <summary>
		/// Anmeldung mit den Daten des Servereintrags: loginid liefert den mit unserem öffentlichen Schlüssel
		/// verpackten Sitzungsschlüssel, opendb meldet mit dessen PN und dem damit verschlüsselten Passwort an und liefert
		/// die Sitzung (UserID).
		/// </summary>
		public bool ServerAutoLogin()
		{
			ServerEntry server = TheServer[selectedIndex];
			RsaKeyExchange keyExchange = new RsaKeyExchange();
			string modul, exponent, pn;
			keyExchange.GetPublicKey(out modul, out exponent);
			ResetServerError();
			ResetServerParameter();
			AddServerParameter("cmd", "loginid");
			AddServerParameter("userid", server.sUser);
			AddServerParameter("domain", server.sDomain);
			AddServerParameter("asymkey", modul);
			AddServerParameter("expo", exponent);
			string response = HttpAutoRequest(GetServerCall());
			if(IsServerError() || FindXMLValue("Key", response).Length == 0) return false;
			keyExchange.UnwrapCredentials(response, out pn);

			string database = server.sServerDatabase.Length > 0 ? server.sServerDatabase : Settings.SavePath;
			ResetServerParameter();
			AddServerParameter("cmd", "opendb " + database);
			AddServerParameter("userid", server.sUser);
			AddServerParameter("domain", server.sDomain);
			byte[] password = Encoding.Unicode.GetBytes(server.sUPW);
			AddServerParameter("symkey", Convert.ToBase64String(keyExchange.sessionCipher.CreateEncryptor().TransformFinalBlock(password, 0, password.Length)));
			AddServerParameter("pn", pn);
			response = HttpAutoRequest(GetServerCall());
			if(IsServerError()) return false;
			server.sSessionID = FindXMLValue("UserID", response);
			server.bIsLoggedIn = true;
			return true;
		}

		/// <summary>
		/// Holt eine Webseite in die Datei TargetFile und liefert deren Header
		/// </summary>
		public bool HttpGetWWWRequestBytes(string Url, string TargetFile, out NameValueCollection Headers)
		{
			WebClient browser = new WebClient();
			Headers = new NameValueCollection();
			try
			{
				browser.DownloadFile(Url, TargetFile);
				Headers = browser.ResponseHeaders;
				return true;
			}
			catch(Exception err)
			{
				Console.WriteLine(Url + ": " + err.Message);
				return false;
			}
		}

		public bool ConnectFTPServer()
		{
			ServerEntry server = TheServer[selectedIndex];
			ftpClient = new SocketConnection(server.sServerName, server.iFTPPort, Settings.ConnectTimeoutMs);
			return ftpClient.Login(server.sDomain.Length > 0 ? server.sDomain + "\\" + server.sUser : server.sUser, server.sUPW);
		}

		public void CloseFTPServer()
		{
			if(ftpClient != null) ftpClient.Close();
			ftpClient = null;
		}

		public int UploadFileForImport(string FileName, bool DeleteAfterUpload, bool AsciiMode)
		{
			return UploadFileForImport(FileName, DeleteAfterUpload, AsciiMode, FileName.Substring(FileName.LastIndexOfAny(new char[] {'\\', '/'}) + 1));
		}

		/// <summary>
		/// Legt die Datei unter dem Namen ServerFileName im FTP-Verzeichnis des Servers ab; 0 = ok, sonst der FTP-Antwortcode
		/// </summary>
		public int UploadFileForImport(string FileName, bool DeleteAfterUpload, bool AsciiMode, string ServerFileName)
		{
			if(ftpClient == null) return -1;
			int result = ftpClient.Upload(FileName, ServerFileName, AsciiMode);
			if(result == 0 && DeleteAfterUpload) File.Delete(FileName);
			return result;
		}

		/// <summary>
		/// Holt ein archiviertes Original (z.B. "12_org.doc") vom Server in die Datei LocalFile
		/// </summary>
		public bool GetFileFromServerArchive(string ArchiveName, string LocalFile, bool DeleteOnServer)
		{
			if(ftpClient == null) return false;
			bool result = ftpClient.Download(ArchiveName, LocalFile);
			if(result && DeleteOnServer) ftpClient.Delete(ArchiveName);
			return result;
		}
	}
}
