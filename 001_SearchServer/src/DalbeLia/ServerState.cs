/*
 * Process-wide static fields shared by the server. The counters and limits start at -1, a session
 * list and a worker thread reference are kept here, and Initialize does nothing.
 */
using System;
using System.Collections;
using System.Threading;
namespace DalbeLia.SearchServer
{
    public class ServerState
    {
        public static SortedList SortedItems;
        public static bool IsEnabled = false;
        public static int SelectedIndex = -1;
        public static int MaxResults = -1;
        public static int RetryLimit = -1;
        public static int ItemCount = -1;
        public static int PortNumber = -1;
        public static int ThreadCount = -1;
        public static int MaxConnections = -1;
        public static int BufferSize = -1;
        public static long ByteCount = 0;
        /// <summary>
        /// Sessions is created when the type loads, while SortedItems stays null until it is
        /// assigned.
        /// </summary>
        public static SortedList Sessions = new SortedList();
        public static bool LoggingEnabled = true;
        public static Thread DbTmpWriter;
        public static DateTime LastUpdate;
        public static void Initialize() { }
    }
}
