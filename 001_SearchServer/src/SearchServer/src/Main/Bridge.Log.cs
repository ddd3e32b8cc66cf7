using System;
using System.Collections;

namespace DalbeLia.SearchServer {
	public partial class BridgeForm {
		/// <summary>
		/// Notes a request in the list of the last ten (with its parameters when Show Parameter is checked)
		/// and in the debug file when Debug to File is checked.
		/// </summary>
		public void LogServerMsgLn(string message, string direction, SortedList arguments) {
			string line = DateTime.Now.ToString("HH:mm:ss") + " " + direction + ": " + message;
			if (chkShowParameter.Checked) {
				for (int i = 0; i < arguments.Count; i++) {
					line = line + "\n   " + arguments.GetKey(i) + "=" + arguments.GetByIndex(i);
				}
			}
			RecentCommands[RecentIndex] = message;
			RecentResults[RecentIndex] = line;
			RecentIndex = (RecentIndex + 1) % 10;
			if (DebugLogger.IsInitialized) {
				DebugLogger.Log(line);
			}
			if (OutputEnabled) {
				RefreshOutput();
			}
		}
	}
}
