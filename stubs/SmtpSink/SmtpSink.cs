// Stand-in for the SMTP mail server that the server's report mails go to (Settings.MailServerHost; MailSender sends
// with System.Web.Mail, which always uses port 25). Listens on 127.0.0.1, accepts every sender and recipient and
// stores each mail it receives as a file <n>.eml (envelope lines "X-Mail-From:"/"X-Rcpt-To:", then the mail as sent)
// in its folder. Run: mono SmtpSink.exe <folder> [port, default 25]; ends with Enter.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
	public class SmtpSink
	{
		public string Folder;
		private TcpListener listener;
		private int count = 0;

		public SmtpSink(string folder, int port)
		{
			Folder = folder;
			Directory.CreateDirectory(folder);
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public void Start()
		{
			listener.Start();
			Thread thread = new Thread(new ThreadStart(Accept));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					try { Serve(client); }
					catch (IOException) { }
					client.Close();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Serve(TcpClient client)
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.UTF8);
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
			writer.NewLine = "\r\n";
			writer.AutoFlush = true;
			writer.WriteLine("220 localhost SMTP stand-in");
			StringBuilder envelope = new StringBuilder();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string command = line.ToUpperInvariant();
				if (command.StartsWith("MAIL FROM:"))
				{
					envelope.Length = 0;
					envelope.Append("X-Mail-From: " + line.Substring(10).Trim() + "\r\n");
					writer.WriteLine("250 OK");
				}
				else if (command.StartsWith("RCPT TO:"))
				{
					envelope.Append("X-Rcpt-To: " + line.Substring(8).Trim() + "\r\n");
					writer.WriteLine("250 OK");
				}
				else if (command == "DATA")
				{
					writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
					StringBuilder mail = new StringBuilder(envelope.ToString());
					while ((line = reader.ReadLine()) != null && line != ".")
						mail.Append((line.StartsWith("..") ? line.Substring(1) : line) + "\r\n");
					int number = Interlocked.Increment(ref count);
					File.WriteAllText(Path.Combine(Folder, number + ".eml"), mail.ToString());
					writer.WriteLine("250 OK stored as " + number + ".eml");
				}
				else if (command == "QUIT")
				{
					writer.WriteLine("221 Bye");
					return;
				}
				else if (command.StartsWith("EHLO") || command.StartsWith("HELO"))
					writer.WriteLine("250 localhost");
				else
					writer.WriteLine("250 OK");
			}
		}

		public static void Main(string[] args)
		{
			SmtpSink sink = new SmtpSink(args.Length > 0 ? args[0] : "mails", args.Length > 1 ? int.Parse(args[1]) : 25);
			sink.Start();
			Console.WriteLine("SMTP stand-in on 127.0.0.1, mails to " + Path.GetFullPath(sink.Folder) + "; Enter ends.");
			Console.ReadLine();
			sink.Stop();
		}
	}
}
