/*
 * Holds application-wide state as public static fields that any class can read or change without
 * an instance. These cover server and search handles, login and path values, status flags, XML tag
 * strings for insert data, and fixed-size arrays of the two nested structs. The one method,
 * WriteLog, appends a timestamped line to DebugLogPath, and only when IsDebugLogEnabled is true.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Beinhaltet globale Datenstrukturen
	/// </summary>

	public class AppState
	{
		/// <summary>
		/// These four handles have no initializer, so they stay null until some code assigns them.
		/// </summary>
		public static BrameRia.Connection.ServerConnection ServerLink;
		public static DalbeLia.SearchServer.BridgeHandle SearchSession;
		public static PrioList.PriorityStore PriorityList;
		/// <summary>
		/// WriteLog does not use this writer; it opens its own StreamWriter on every call.
		/// </summary>
		public static StreamWriter LogWriter;

		/// <summary>
		/// Each call opens, writes and closes the file, so no handle stays open between calls. For
		/// example, s = "connect" writes one line made of DateTime.Now in current-culture format,
		/// then ": connect".
		/// </summary>
		public static void WriteLog(string s)
		{
			if (!IsDebugLogEnabled)
				return;

			// Append mode keeps earlier lines and creates the file if it is missing.
			StreamWriter w = new StreamWriter(DebugLogPath,true,System.Text.Encoding.UTF8);
			w.WriteLine(DateTime.Now.ToString() +": "+ s);
			w.Close();
		}

		public static bool IsActive = true;
		public static int DefaultPageSize = 12;
		public static int StartIndex = 1;
		public static int TimeoutSeconds = 30;
		public static string ProductName = "RedDog";
		public static string ServerPath = "";
		/// <summary>
		/// Because ListEntry is a struct, all 20 slots exist at once, each with false flags and
		/// null strings.
		/// </summary>
		public static ListEntry[] Entries = new ListEntry[20]; 
		public static int EntryCount = 0;
		public static bool IsBusy= false;
		public static string ModeCode = "c";
		public static string CompanyCode = "EVVAREL";
		public static string UserName = "";
		public static string Password = "";

		public static string StopListFileName = "DEStoplist.txt";

		public static string PathSeparatorMark = "~";
		public static string FilesSuffix = "-Dateien";

		public static bool IsConnected = false;
		public static string CurrentUser = "";
		public static bool IsDirty = false;
		public static bool IsRunning = false;
		public static bool IsVisible = true;

		#region insert

		/// <summary>
		/// Keys are kept sorted. Adding a key that already exists makes SortedList.Add throw
		/// ArgumentException.
		/// </summary>
		public static System.Collections.SortedList PendingValues = new System.Collections.SortedList();
		
		public static System.Text.StringBuilder OutputBuffer = new System.Text.StringBuilder();
		public static System.Collections.SortedList Options = new System.Collections.SortedList();
		
		/// <summary>
		/// Content written between XmlHeader and XmlFooter ends up inside a single root element.
		/// </summary>
		public static string XmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><root>";
		public static string XmlFooter = "</root>";
		
		public static string InsertDataOpenTag = "<InsertData>";
		public static string InsertDataCloseTag = "</InsertData>";

		public static string InsertDataName = "insertdata";

		public static string InsertStructOpenTag = "<InsertStruct>";
		public static string InsertStructCloseTag = "</InsertStruct>";

		public static string InsertStructName = "insertstruct";
		public static string ChangeName = "change";

		public static string InsertStructRelationOpenTag = "<InsertStructRelation>";
		public static string InsertStructRelationCloseTag = "</InsertStructRelation>";

		public static string InsertStructRelationName = "insertstructrelation";

		public static int ErrorCount = 0;

		#endregion

		public static string LastMessage = "";
		public static bool IsFirstRun = false;
		public static string SelectedFolder = "";
		public static string DatabaseName = "";
		public static string ConnectionErrorCode = "2401";
		public static string TimeoutErrorCode = "2402";
		public static string ServerAddress = "";
		public static string DataPath = "";
		public static bool IsAutoSave = true;
		public static bool IsSearchEnabled = true;
		/// <summary>
		/// This is false by default, so WriteLog returns at once until some code sets it.
		/// </summary>
		public static bool IsDebugLogEnabled = false;

		//Debug-File fuer SearchServer
		public static string DebugLogPath = System.Windows.Forms.Application.StartupPath +"\\"+System.Windows.Forms.Application.ProductName + ".dbg";
		public static string StatusText ="";

		public static bool UseDefaultSettings = true;
		public static string VendorPrefix = "EVVAREL";

		public static bool ShowWarnings = true;
		public static bool IsLoaded = false;
		public static bool IsInitialized = true;
		public static string DefaultLanguage = "de";

		public static ArrayList PendingItems = new ArrayList();

		public static bool IsStopRequested = false;
		public static bool IsProcessing = false;
		public static bool IsCancelled = false;

		//Server Verbindung fuer alle Klassen
		public static BrameRia.Connection.ServerConnection Connection = new BrameRia.Connection.ServerConnection("",0,0,true);

		/// <summary>
		/// Unlike the constructor, default slots hold null rather than "" in every string field.
		/// </summary>
		public static FieldDefinition[] FieldDefinitions = new FieldDefinition[10];

		public struct FieldDefinition
		{
			public string Name;
			public string Value;
			public string Description;
			public string Format;
			public string Source;
			public string Alias;
			public bool IsRequired;
			public string Hint;
			/// <summary>
			/// The constructor assigns every field, which C# requires in struct constructors. This
			/// gives "" for each string and false for IsRequired, so none of them is null.
			/// </summary>
			public FieldDefinition(string Name)
			{
				this.Name = Name;
				this.Value = "";
				this.Description = "";
				this.Format = "";
				this.Source = "";
				this.Alias = "";
				this.IsRequired = false;
				this.Hint = "";
			}
		}

		/// <summary>
		/// ListEntry has no constructor, so a new entry has null names and false flags.
		/// </summary>
		public struct ListEntry
		{
			public bool IsKey;
			public bool IsUnique;
			public string ColumnName;
			public bool IsNullable;
			public string DisplayName;
			public bool IsHidden;
		}
	}
}
