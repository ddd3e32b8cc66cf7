// Stand-in for the outside web search engines (see EngineServer.cs): the program that runs them for tries.
// Start: mono SearchEngines.exe <folder> [port]   (the pages, see ResultPages.Read; default port 8118), then start
// RedDog with http_proxy=http://127.0.0.1:<port>/
using System;
using System.Threading;

namespace SearchEngines
{
	public class Program
	{
		public static void Main(string[] args)
		{
			ResultPages.Read(args[0]);
			EngineServer server = new EngineServer(args.Length > 1 ? int.Parse(args[1]) : 8118);
			server.Start();
			Console.WriteLine("Stand-in search engines on 127.0.0.1:" + server.Port + " (Yahoo, MSN, Microsoft, Google).");
			Console.WriteLine("Start RedDog with http_proxy=http://127.0.0.1:" + server.Port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
