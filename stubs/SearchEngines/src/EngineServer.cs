// Stand-in for the outside web search engines that RedDog's web search workers query (Yahoo.com, Yahoo.de,
// MSN.com, MSN.de, search.microsoft.com, Google.com, Google.de). It listens on 127.0.0.1 and works as the HTTP
// proxy the workers' WebClient is sent to (http_proxy, or WebRequest.DefaultWebProxy): it answers the engines'
// addresses itself, with result pages computed by ResultPages. Nothing is forwarded to the outside.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SearchEngines
{
	public class EngineServer
	{
		TcpListener listener;

		/// <summary>Every address asked for, in order (absolute URLs).</summary>
		public ArrayList Requests = ArrayList.Synchronized(new ArrayList());

		/// <summary>Port 0 takes a free port; Port tells which.</summary>
		public EngineServer(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			listener.Start();
			Thread accept = new Thread(new ThreadStart(Accept));
			accept.IsBackground = true;
			accept.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(new WaitCallback(Answer), client);
			}
		}

		void Answer(object state)
		{
			TcpClient client = (TcpClient)state;
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] requestLine = reader.ReadLine().Split(' ');
				string host = "";
				string line;
				while ((line = reader.ReadLine()) != null && line.Length > 0)
				{
					if (line.ToLower().StartsWith("host:"))
					{
						host = line.Substring(5).Trim();
					}
				}
				// a proxy gets the absolute address; asked directly, the Host header names the engine
				string target = requestLine[1].StartsWith("/") ? "http://" + host + requestLine[1] : requestLine[1];
				Requests.Add(target);

				string page = ResultPages.Answer(new Uri(target));
				string status = page == null ? "404 Not Found" : "200 OK";
				byte[] body = Encoding.UTF8.GetBytes(page == null ? "unknown engine" : page);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
					+ body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
				stream.Flush();
			}
			catch (Exception)
			{
			}
			finally
			{
				client.Close();
			}
		}
	}
}
