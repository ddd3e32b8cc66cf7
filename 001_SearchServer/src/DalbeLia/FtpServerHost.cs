using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DalbeLia.SearchServer
{
	public delegate void FtpInvoker();

	/// <summary>
	/// FTP-Dienst des Servers auf Settings.SecondaryPort: nimmt im Ordner FTPHome die Importdateien mit ihren
	/// .ipi-Dateien an und gibt archivierte Originale (Archiv des Datenbankordners) heraus.
	/// </summary>
	public class FtpServerHost
	{
		public bool StopRequested = false;
		public string HomeFolder = "";
		public SortedList Users = new SortedList();
		private TcpListener listener = null;
		private ArrayList clients = new ArrayList();

		/// <summary>
		/// Startet den Dienst; der gelieferte Thread nimmt die Verbindungen an.
		/// </summary>
		public Thread StartClientThread()
		{
			StopRequested = false;
			HomeFolder = Settings.ProductCode + "FTPHome";
			Directory.CreateDirectory(HomeFolder);
			listener = new TcpListener(IPAddress.Any, Settings.SecondaryPort);
			listener.Start();
			Thread acceptThread = new Thread(new ThreadStart(AcceptClients));
			acceptThread.IsBackground = true;
			acceptThread.Start();
			return acceptThread;
		}

		public void Shutdown()
		{
			StopRequested = true;
			if(listener != null) listener.Stop();
			lock(clients)
			{
				foreach(Socket client in clients) client.Close();
				clients.Clear();
			}
		}

		/// <summary>
		/// Schreibt die Benutzer, die sich angemeldet haben, mit ihrer letzten Anmeldung nach FTPUsers.txt
		/// </summary>
		public void SaveUsers()
		{
			StreamWriter writer = new StreamWriter(Settings.ProductCode + "FTPUsers.txt");
			lock(Users)
			{
				foreach(DictionaryEntry user in Users) writer.WriteLine(user.Key + ";" + user.Value + ";");
			}
			writer.Close();
		}

		private void AcceptClients()
		{
			while(!StopRequested)
			{
				Socket client;
				try
				{
					client = listener.AcceptSocket();
				}
				catch(SocketException)
				{
					break;
				}
				lock(clients) clients.Add(client);
				Thread clientThread = new Thread(new ParameterizedThreadStart(ServeClient));
				clientThread.IsBackground = true;
				clientThread.Start(client);
			}
		}

		private void ServeClient(object clientSocket)
		{
			Socket socket = (Socket)clientSocket;
			string clientName = socket.RemoteEndPoint.ToString();
			StreamReader reader = new StreamReader(new NetworkStream(socket), Encoding.UTF8);
			StreamWriter writer = new StreamWriter(new NetworkStream(socket), new UTF8Encoding(false));
			writer.NewLine = "\r\n";
			writer.AutoFlush = true;
			string user = "";
			bool loggedIn = false;
			string cwd = "/";
			TcpListener passive = null;
			ConsoleForm.RegisterClient(Thread.CurrentThread, clientName);
			try
			{
				Reply(writer, 220, "SearchServer FTP service ready.");
				string line;
				while(!StopRequested && (line = reader.ReadLine()) != null)
				{
					int blank = line.IndexOf(' ');
					string cmd = (blank > -1 ? line.Substring(0, blank) : line).ToUpper();
					string arg = blank > -1 ? line.Substring(blank + 1) : "";
					string path = VirtualPath(cwd, arg);
					if(!loggedIn && cmd != "USER" && cmd != "PASS" && cmd != "QUIT")
					{
						Reply(writer, 530, "Please login with USER and PASS.");
						continue;
					}
					switch(cmd)
					{
						case "USER":
							user = arg;
							Reply(writer, 331, "Password required for " + user + ".");
							break;
						case "PASS":
							// ein Benutzer (DOMÄNE\Name) mit seinem Passwort; ohne Namen melden sich die Watcher des Servers an
							int slash = user.IndexOf('\\');
							loggedIn = user.Length == 0 || Settings.glbUserACLClass.VerifyCredentials(slash > -1 ? user.Substring(0, slash).ToUpper() : "", user.Substring(slash + 1), arg);
							if(!loggedIn)
							{
								Reply(writer, 530, "Login incorrect.");
								break;
							}
							lock(Users) Users[user] = DateTime.Now;
							Reply(writer, 230, "User " + user + " logged in.");
							break;
						case "PWD":
							Reply(writer, 257, "\"" + cwd + "\" is current directory.");
							break;
						case "CWD":
							if(path != null && Directory.Exists(LocalPath(path)))
							{
								cwd = path;
								Reply(writer, 250, "CWD command successful.");
							}
							else Reply(writer, 550, arg + ": No such directory.");
							break;
						case "TYPE":
							Reply(writer, 200, "Type set to " + arg + ".");
							break;
						case "PASV":
							passive = new TcpListener(((IPEndPoint)socket.LocalEndPoint).Address, 0);
							passive.Start();
							IPEndPoint endPoint = (IPEndPoint)passive.LocalEndpoint;
							Reply(writer, 227, "Entering Passive Mode (" + endPoint.Address.ToString().Replace('.', ',') + "," + (endPoint.Port >> 8) + "," + (endPoint.Port & 255) + ").");
							break;
						case "LIST":
						case "RETR":
						case "STOR":
							if(cmd == "LIST") path = cwd;
							string file = path == null ? null : LocalPath(path);
							if(cmd == "RETR" && file != null && !File.Exists(file)) file = Settings.DataFolder + "Archiv\\" + Path.GetFileName(file);
							if(passive == null)
							{
								Reply(writer, 425, "Use PASV first.");
								break;
							}
							if(file == null || (cmd == "RETR" && !File.Exists(file)))
							{
								passive.Stop();
								passive = null;
								Reply(writer, 550, arg + ": No such file.");
								break;
							}
							Reply(writer, 150, "Opening BINARY mode data connection for " + arg + ".");
							Socket data = passive.AcceptSocket();
							passive.Stop();
							passive = null;
							NetworkStream dataStream = new NetworkStream(data, true);
							if(cmd == "LIST")
							{
								byte[] listing = Encoding.UTF8.GetBytes(Listing(file));
								dataStream.Write(listing, 0, listing.Length);
							}
							else if(cmd == "RETR")
							{
								FileStream input = File.OpenRead(file);
								input.CopyTo(dataStream);
								input.Close();
							}
							else
							{
								FileStream output = File.Create(file);
								dataStream.CopyTo(output);
								output.Close();
							}
							dataStream.Close();
							Reply(writer, 226, "Transfer complete.");
							break;
						case "DELE":
							if(path != null && File.Exists(LocalPath(path)))
							{
								File.Delete(LocalPath(path));
								Reply(writer, 250, "DELE command successful.");
							}
							else Reply(writer, 550, arg + ": No such file.");
							break;
						case "QUIT":
							Reply(writer, 221, "Goodbye.");
							break;
						default:
							Reply(writer, 502, cmd + " not implemented.");
							break;
					}
					if(cmd == "QUIT") break;
				}
			}
			catch(Exception e)
			{
				ConsoleForm.AppendOutput(0, e.Message + "\n");
			}
			if(passive != null) passive.Stop();
			socket.Close();
			lock(clients) clients.Remove(socket);
			ConsoleForm.UnregisterClient(Thread.CurrentThread, clientName);
		}

		private void Reply(StreamWriter writer, int code, string message)
		{
			writer.WriteLine(code + " " + message);
			ConsoleForm.AppendOutput(code, message + "\n");
		}

		/// <summary>
		/// Pfad im FTP-Verzeichnis ("/a/b"); null, wenn er aus FTPHome herausführt
		/// </summary>
		private string VirtualPath(string cwd, string name)
		{
			name = name.Replace('\\', '/');
			string path = name.StartsWith("/") ? name : cwd.TrimEnd('/') + "/" + name;
			return path.IndexOf("..") > -1 ? null : path;
		}

		private string LocalPath(string path)
		{
			return Path.Combine(HomeFolder, path.Trim('/'));
		}

		private string Listing(string folder)
		{
			StringBuilder listing = new StringBuilder();
			foreach(string dir in Directory.GetDirectories(folder))
			{
				listing.Append("drwxr-xr-x 1 owner group 0 " + Directory.GetLastWriteTime(dir).ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " " + Path.GetFileName(dir) + "\r\n");
			}
			foreach(string file in Directory.GetFiles(folder))
			{
				listing.Append("-rw-r--r-- 1 owner group " + new FileInfo(file).Length + " " + File.GetLastWriteTime(file).ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " " + Path.GetFileName(file) + "\r\n");
			}
			return listing.ToString();
		}
	}
}
