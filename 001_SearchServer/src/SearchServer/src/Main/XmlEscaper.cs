using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// The HTTP command service on Settings.PrimaryPort: each request, GET with its query or POST with its form
	/// (http://host:2401/g10_wsc.htm?cmd=select * where paul&amp;sessionid=1), goes as its parameter list to
	/// BridgeForm.HandleCommand, whose XML is the answer. BridgeForm is also the monitor of the requests.
	/// The class also holds the XML escape helpers of the server.
	/// </summary>
	public class XmlEscaper
	{
		public static XmlEscaper Current = null;
		// accepts the requests one after the other
		public Thread thWatcher = null;
		// serves the current request
		public Thread th = null;
		public int BatchesPerSecond = 0;
		public int BatchesPerSecondMax = 0;

		private BridgeForm bridge;
		private TcpListener listener;
		private int batchCount = 0;
		private DateTime countStart = DateTime.Now;

		private delegate string CommandHandler(SortedList arguments, string archivePath);

		/// <summary>
		/// Opens the port; thWatcher stays null when the port is not free. reuseAddress binds a port still held by an old socket.
		/// </summary>
		public XmlEscaper(bool reuseAddress)
		{
			bridge = new BridgeForm();
			bridge.PortTextBox.Text = Settings.PrimaryPort.ToString();
			try
			{
				listener = new TcpListener(IPAddress.Any, Settings.PrimaryPort);
				if (reuseAddress)
				{
					listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				}
				listener.Start();
			}
			catch (SocketException e)
			{
				Console.WriteLine("Port " + Settings.PrimaryPort + " is not free: " + e.Message);
				listener = null;
				return;
			}
			thWatcher = new Thread(new ThreadStart(Watch));
			thWatcher.IsBackground = true;
		}

		public void Start()
		{
			Current = this;
			thWatcher.Start();
		}

		public void StartBridge()
		{
			bridge.Show();
			bridge.RefreshOutput();
		}

		public void StopBridge()
		{
			bridge.Hide();
		}

		private void Watch()
		{
			try
			{
				while (Settings.IsServerListening)
				{
					TcpClient client = listener.AcceptTcpClient();
					client.ReceiveTimeout = Settings.ConnectTimeoutMs;
					th = new Thread(new ParameterizedThreadStart(Serve));
					th.IsBackground = true;
					th.Start(client);
					th.Join();
					CountBatch();
				}
			}
			finally
			{
				listener.Stop();
			}
		}

		private void Serve(object state)
		{
			TcpClient client = (TcpClient)state;
			try
			{
				NetworkStream stream = client.GetStream();
				SortedList arguments = ReadRequest(stream);
				string answer;
				// the monitor's controls belong to the thread that shows it
				if (bridge.InvokeRequired)
				{
					answer = (string)bridge.Invoke(new CommandHandler(bridge.HandleCommand), new object[] { arguments, Settings.DataFolder + "Archiv\\" });
				}
				else
				{
					answer = bridge.HandleCommand(arguments, Settings.DataFolder + "Archiv\\");
				}
				byte[] body = Encoding.UTF8.GetBytes(answer);
				byte[] header = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(header, 0, header.Length);
				stream.Write(body, 0, body.Length);
				stream.Flush();
			}
			catch (IOException e)
			{
				Console.WriteLine("Request broken: " + e.Message);
			}
			finally
			{
				client.Close();
			}
		}

		/// <summary>
		/// The parameters of the query and of a POSTed form. A request without cmd answers the error of a broken http-package.
		/// </summary>
		private static SortedList ReadRequest(Stream stream)
		{
			SortedList arguments = new SortedList();
			MemoryStream head = new MemoryStream();
			int b;
			int ends = 0;
			while (ends < 4 && (b = stream.ReadByte()) > -1)
			{
				head.WriteByte((byte)b);
				ends = (b == '\r' || b == '\n') ? ends + 1 : 0;
			}
			string[] lines = Encoding.UTF8.GetString(head.ToArray()).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			string[] requestLine = lines[0].Split(' ');
			if (requestLine.Length > 1 && requestLine[1].IndexOf("?") > -1)
			{
				AddParameters(arguments, requestLine[1].Substring(requestLine[1].IndexOf("?") + 1));
			}
			int length = 0;
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].ToLower().StartsWith("content-length:"))
				{
					Int32.TryParse(lines[i].Substring(15).Trim(), out length);
				}
			}
			if (length > 0)
			{
				MemoryStream body = new MemoryStream();
				byte[] buffer = new byte[4096];
				int read = 0;
				int count;
				while (read < length && (count = stream.Read(buffer, 0, Math.Min(buffer.Length, length - read))) > 0)
				{
					body.Write(buffer, 0, count);
					read += count;
				}
				AddParameters(arguments, Encoding.UTF8.GetString(body.ToArray()));
			}
			if (arguments.IndexOfKey("cmd") < 0)
			{
				ServerError.SetError(10, lines[0]);
				arguments["cmd"] = "_g10internalerror";
			}
			return arguments;
		}

		private static void AddParameters(SortedList arguments, string query)
		{
			string[] pairs = query.Split('&');
			for (int i = 0; i < pairs.Length; i++)
			{
				int equals = pairs[i].IndexOf("=");
				if (equals > 0)
				{
					arguments[Unescape(pairs[i].Substring(0, equals))] = Unescape(pairs[i].Substring(equals + 1));
				}
			}
		}

		private static string Unescape(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}

		private void CountBatch()
		{
			batchCount++;
			if ((DateTime.Now - countStart).TotalSeconds >= 1)
			{
				BatchesPerSecond = batchCount;
				if (BatchesPerSecond > BatchesPerSecondMax)
				{
					BatchesPerSecondMax = BatchesPerSecond;
				}
				batchCount = 0;
				countStart = DateTime.Now;
			}
		}

		public static string Escape(string text)
		{
			return ServerUtilities.EscapeXmlText(text);
		}

		public static string ReplaceBackSpecialChars(string text)
		{
			return ServerUtilities.EscapeXmlText(text);
		}
	}
}
