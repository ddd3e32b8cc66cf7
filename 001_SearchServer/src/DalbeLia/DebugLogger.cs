/*
 * Appends timestamped lines to DebugProto.txt in the settings data folder, using one shared
 * append-mode writer that is opened on first use and flushed after every line.
 */
using System.IO;
using System;

namespace DalbeLia.SearchServer
{
    public class DebugLogger
    {
        public static bool IsInitialized = false;

        public static StreamWriter LogWriter = null;

        private static bool OpenLogWriter()
        {
            if (LogWriter != null)
                return true;

            string pfad = Settings.DataFolder;
            pfad += "\\DebugProto.txt";

            LogWriter = new StreamWriter(pfad, true);
            return true;
        }

        public static bool Log(string m)
        {
            bool erg = true;
            DateTime tdummy = DateTime.Now;


            if (LogWriter == null)
            {
                erg = DebugLogger.OpenLogWriter();
            }

            if (erg == false)
                return false;

            // The stamp holds twelve-hour hours, minutes and ten-thousandths of a second, with no
            // seconds, and escaping the newlines keeps each entry on one line.
            LogWriter.WriteLine(tdummy.ToString("hh:mm:ffff") + ": " + m.Replace("\n", "\\n"));
            LogWriter.Flush();

            return true;
        }
    }
}
