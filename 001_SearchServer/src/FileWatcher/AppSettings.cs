using System;
using System.Collections;
using DalbeLia.SearchServer;

namespace BrameRia.FileWatcher
{
	/// <summary>
	/// The FileWatcher's state while it runs: the edition level, the counters and the stop request of an import,
	/// the drives that SelectPathForm lists, and its log.
	/// </summary>
	public class AppSettings
	{
		public static int currentIndex = 0;			// edition level (Settings.LogLevel): 3 and up lists all drives
		public static int processedCount = 0;		// files imported by the current run
		public static int errorCount = 0;			// files deleted from the index by the current run
		public static bool isCancelled = false;		// the user stopped the import
		public static SortedList fileIndex = new SortedList();	// drive -> drive type

		public static void WriteLog(string text)
		{
			Console.WriteLine(text);
			Settings.WriteDebugLog("FileWatcher: " + text);
		}
	}
}
