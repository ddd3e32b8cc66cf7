/*
 * Holds the server's global state as static members. These are references to shared stores,
 * configuration values, per-store dirty flags, session lists and server slots. LoadConfiguration
 * fills part of this state from SearchServer.xml in the program folder. SaveAll checks the dirty
 * flags to decide which stores to write, clears each flag it handles, and returns a status text
 * with one line per store. ClearAll empties the in-memory stores and sessions without touching any
 * flag, and ResetFlags clears a subset of the dirty flags.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace DalbeLia.SearchServer
{
    /// <summary>
    /// The global class. All vars of it are public and static.
    /// 
    /// Because we have only one serversoftware at a time, it is more of less equal to make the vars global static.
    /// </summary>    
    /// 
    [Serializable()]
    public class Settings
    {
        /// <summary>
        /// Shared service objects; the ones without an initializer stay null until other code
        /// assigns them, while DataCodec and ResultFilter are created when the type is first used.
        /// </summary>
        public static ACEStructControl.AccessControlEntries AccessControl;
        public static ACEStructControl.AccessControlManager glbUserACLClass;
        public static TimeIndexing TimeIndexer;
        public static AuxiliaryStore AuxiliaryData;
        public static SearchIndex SearchIndexer;
        public static ConnectionState ConnectionStatus;
        public static DataCodec DataCodec = new DataCodec();
        public static ResultFilter ResultFilter = new ResultFilter();

        /// <summary>
        /// Clears only these five flags; IsSoundlistDirty, IsNeuroNfaIndexDirty, IsArchiveDirty,
        /// IsStructureDepthDirty and IsHighlightDirty keep their values.
        /// </summary>
        public static void ResetFlags()
        {
            IsStructureDirty = false;
            IsNeuronsDirty = false;
            WordlistStore.glb_WordlistHasToBeSaved = false;
            IsCacheDirty = false;
            IsSearchDirty = false;
        }


        /// <summary>
        /// Releases the in-memory data of every store but writes nothing and leaves every dirty
        /// flag set, so any save must come before this call.
        /// </summary>
        public static void ClearAll()
        {
            Neuronen.CloseStorage();
            WordlistStore.ClearAll();
            StructNodes.ClearAll();
            HitRanker.ResetState();
            //disposing the sounds
            WordlistStore.Sound.arrSoundList.Clear();
            //disposing the FileArchive
            Archiv.ClearTheFileArchiveArray();
            ActiveSessions.Clear();
            SessionIndex.Clear();
            // TimeIndexer is dropped to null, so code using it afterwards must assign a new
            // instance first.
            TimeIndexer = null;
        }

        /// <summary>
        /// Saves the databases, so that no parsed data will be lost.
        /// </summary>
        /// <returns>
        /// A string containing the messages that tell, which
        /// of the dbs has been saved.
        /// </returns>
        public static string SaveAll(bool bForce)
        {

            // Each block appends one line ending in '\n'; with nothing dirty and the archive off
            // the result reads " Neuros are ok. Not saved!\n Structure saved!\n Wordlist is ok\n
            // Soundlist is ok\n NeuroNFAIndex is ok\n".
            string res = "";
            //Save the neuro database:
            if (IsNeuronsDirty == false)
            {
                res += " Neuros are ok. Not saved!\n";
            }
            else
            {
                // Neurons are rewritten only when dirty and not marked persisted, so the argument
                // passed here is always false; when persisted, the dirty flag is still cleared
                // without writing.
                if (NeuronsPersisted == false)
                {
                    Neuronen.RewriteAllNeurons(DataFolder, SavePath, NeuronsPersisted);
                    res += " Neuros saved!\n";
                }
                else
                {
                    res += " Neuros are ok. Not saved!\n";
                }
                IsNeuronsDirty = false;
            }

            //Save the structures:
            StructNodes.SaveStructBinary(DataFolder, SavePath);
            StructNodes.SaveHashBinary(DataFolder, SavePath);
            res += " Structure saved!\n";
            IsStructureDirty = false;

            //Save the wordlist if it has been changed during the session:
            if (!WordlistStore.glb_WordlistHasToBeSaved)
            {
                res += " Wordlist is ok\n";
            }
            else
            {
                WordlistStore.SaveWordlist(DataFolder, SavePath, false, bForce);
                res += " Wordlist saved!\n";
                WordlistStore.glb_WordlistHasToBeSaved = false;
                //Wordlist save also saves Soundlist
                WordlistStore.Sound.SaveSoundList(DataFolder, SavePath);
                res += " Soundlist saved!\n";
                IsSoundlistDirty = false;
            }
            //Save the sound list if it has been changed during the session:
            if (!IsSoundlistDirty)
            {
                res += " Soundlist is ok\n";
            }
            else
            {
                WordlistStore.Sound.SaveSoundList(DataFolder, SavePath);
                res += " Soundlist saved!\n";
                IsSoundlistDirty = false;
            }
            //Save the database of the connections between Neurons and Nodes:
            if (!IsNeuroNfaIndexDirty)
            {
                res += " NeuroNFAIndex is ok\n";
            }
            else
            {
                Neuronen.SaveFatherEntries();
                res += " NeuroNFAIndex saved!\n";
                IsNeuroNfaIndexDirty = false;
            }

            //Save the archive holding the original file:
            if (IsArchiveEnabled)
            {
                // With the archive disabled no line is added and IsArchiveDirty keeps its value.
                if (!IsArchiveDirty)
                {
                    res += " Archiv is ok\n";
                }
                else
                {
                    Archiv.SaveEntireArchive(DataFolder, SavePath);
                    res += " Archiv saved!\n";
                    IsArchiveDirty = false;
                }
            }
            // Called on every save with the same force flag; its result adds nothing to the
            // returned text.
            IndexBuilder.SaveIndexes(bForce);

            //Reset Glob Vars
            if (bForce)
            {
                ResetFlags();
            }
            return res;
        }

        /// <summary>
        /// Reads SearchServer.xml beside the program: the language, the data folder (SystemDataDir; empty: the
        /// program folder) and the settings that the server reads and nothing else assigns.
        /// </summary>
        public static void LoadConfiguration()
        {
            // The file must sit beside the program. A missing file, a missing node or a missing
            // child element throws, because InnerText is read from a null reference.
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.StartupPath, "SearchServer.xml"));
            LanguageCode = doc.SelectSingleNode("/ApplicationSettings/AutostartSettings/Language").InnerText;
            // SystemDataDir is stored in ProductCode. An empty value becomes the startup folder
            // plus a trailing separator, so later string concatenation can add file names
            // directly.
            ProductCode = doc.SelectSingleNode("/ApplicationSettings/System/SystemDataDir").InnerText;
            if (ProductCode == "")
            {
                ProductCode = Application.StartupPath + Path.DirectorySeparatorChar;
            }
            // The indexer returns the first child element with that name. bool.Parse accepts only
            // "true" or "false", in any case, and int.Parse accepts only an integer; other text
            // throws and stops loading, leaving earlier values assigned.
            XmlNode server = doc.SelectSingleNode("/ApplicationSettings/Server");
            IsSpellCheckEnabled = bool.Parse(server["IsSpellCheckEnabled"].InnerText);
            IsMailEnabled = bool.Parse(server["IsMailEnabled"].InnerText);
            IsUpdateAvailable = bool.Parse(server["IsUpdateAvailable"].InnerText);
            TimeoutSeconds = int.Parse(server["TimeoutSeconds"].InnerText);
            IsArchiveEnabled = bool.Parse(server["IsArchiveEnabled"].InnerText);
            IsSplitMode = bool.Parse(server["IsSplitMode"].InnerText);
            CustomTitle = server["CustomTitle"].InnerText;
            DefaultProductCode = server["DefaultProductCode"].InnerText;
            IsLanguageDetect = bool.Parse(server["IsLanguageDetect"].InnerText);
            SourcePath = server["SourcePath"].InnerText;
            LastError = server["LastError"].InnerText;
            MailServerHost = server["MailServerHost"].InnerText;
        }

        /// <summary>
        /// Appends one UTF-8 line prefixed with the local time, opening and closing the file on
        /// each call; it writes nothing when logging is off.
        /// </summary>
        public static void WriteDebugLog(string message)
        {
            if (!IsDebugLogEnabled)
            {
                return;
            }
            StreamWriter writer = new StreamWriter(DebugLogPath, true, Encoding.UTF8);
            writer.WriteLine(DateTime.Now.ToString() + ": " + message);
            writer.Close();
        }

        public static Wordlist WordlistStore = new Wordlist();
        public static bool HasLoadedData = false;
        public static string SavePath = "";
        public static bool IsReadOnly = false;
        public static string ConfigPrefix = "c";
        public static string ProductCode = "EVVAREL";
        public static string DataFolder = "Data";
        public static string StoplistFileName = "DEStoplist.txt";    // Die mitgelieferte StopWordliste
        /// <summary>
        /// While true, SaveAll never rewrites the neurons, even when IsNeuronsDirty is set.
        /// </summary>
        public static bool NeuronsPersisted = true;
        public static bool IsAutoSaveEnabled = true;
        public static bool IsSearchModeAll = false;
        public static bool IsFilterActive = false;
        public static bool IsIndexBuilding = false;
        public static bool IsImportRunning = false;
        public static bool IsServiceMode = false;

        //--------------------------------------------------
        // constructs for accessing the db
        //--------------------------------------------------

        public static string ServerName = "db-server-1.example";       // Name des Databaseservers
        public static string DatabaseProvider = "SQLOLEDB";
        public static string ConnectionString = "";
        public static int SelectedIndex = -1;
        public static long MaxFileSize = 5000000L;
        public static long MaxCacheSize = 5000000L;
        public static bool IsSplitMode = false;
        public static bool IsNeuroNfaIndexDirty = false;
        public static bool IsUpdateAvailable = false;
        public static int TimeoutSeconds = 30;
        public static bool IsTraceEnabled = false;
        public static bool IsVerbose = false;
        public static bool IsArchiveDirty = false;
        public static bool IsArchiveEnabled = false;
        public static bool IsRebuildRequired = false;
        public static bool IsStructureDirty = false;
        public static bool IsNeuronsDirty = false;
        public static bool IsCacheDirty = false;
        public static bool IsSearchDirty = false;
        public static bool IsStructureDepthDirty = false;
        public static bool IsSoundlistDirty = false;
        /// <summary>
        /// AutoImportForm reads this after an import to decide whether to call SaveAll(false).
        /// </summary>
        public static bool IsAutoImportPending = false;
        public static bool IsCompressionEnabled = true;
        public static bool IsHighlightEnabled = true;
        public static int PrimaryPort = 2401;     // Port we are listen for data TCP/IP connections
        public static string LastError = "";
        public static int RetryCount = 0;
        public static double ScoreThreshold = 0d;
        public static bool IsIndexed = true;
        public static bool IsSpellCheckEnabled = true;
        public static int SecondaryPort = 2402;
        public static bool IsMailEnabled = true;
        public static string MailServerHost = "mail.vendor.example"; // SMTP-Mailserver for sending Reports
        public static string MailSenderAddress = "Server@vendor.example";
        public static bool IsMailSent = false;
        public static int MaxRetries = 3;
        public static bool IsSearchPaused = false;
        public static bool IsStopRequested = false;
        /// <summary>
        /// Word-splitting characters; '.', '-' and quotes are not among them, so they stay inside
        /// words.
        /// </summary>
        public static char[] WordSeparators = new char[] { ';', ':', '?', '!', ' ', '\t', '\n', '\r', ',', '(', ')', '[', ']', '{', '}' };
        public static bool IsStemmingEnabled = true;
        public static bool IsFuzzyMatch = false;
        public static int ConnectTimeoutMs = 120000;
        public static bool IsSecurityEnabled = false;
        public static string TextConverterPath = @"C:\Programme\ABC Amber Text Converter\";    // Pfad wo der Converter steht
        public static string TextConverterExe = "abctext.exe";            // Der Textconverter Programm
        public static string PdfConverterPath = @"C:\Programme\ABC Amber PDF Converter\";      // Pfad wo der Converter steht
        public static string PdfConverterExe = "abcpdf.exe";              // Der PDF-Converter Programm
        public static string PendingFile = "";
        public static string LastImportFile = "";
        public static bool IsConversionRunning = false;
        public static bool IsPdfMode = false;
        public static bool IsDebugMode = false;
        public static bool IsRecursive = false;
        public static bool IsIgnoreCase = true;
        public static bool IsProgressVisible = false;
        public static int ThreadCount = 1;
        public static bool IsPreloadEnabled = true;
        public static int MinWordLength = 1;
        public static bool IsPhoneticMatch = true;
        public static int MaxSuggestions = 3;
        public static bool IsHighlightDirty = false;
        /// <summary>
        /// One builder is shared by all callers, so its content persists between uses until someone
        /// clears it.
        /// </summary>
        public static StringBuilder para_HighlightList = new StringBuilder();
        public static bool IsLanguageSwitched = false;
        public static bool IsUnicodeText = false;
        public static bool IsBackupDue = false;
        public static bool IsRestartNeeded = false;
        public static bool IsExportRunning = false;
        public static bool IsTrialMode = false;
        public static string LastSearchText = "";
        public static char[] SentenceEnders = new char[] { '.', '?', '!' };
        public static char[] HyphenSeparators = new char[] { ' ', '?', '-' };
        public static bool IsStartupCheck = true;
        public static int MinSearchLength = 1;
        public static int PageSize = 10;
        public static bool IsPagingEnabled = false;
        public static bool IsDictionaryLoaded = false;
        public static int CurrentPage = 0;
        public static double ElapsedSeconds = 0d;
        public static string SourcePath = "";
        public static string TargetPath = "";
        public static bool IsCopyOnImport = false;
        /// <summary>
        /// Off by default, so AutoImportForm keeps the icon from its resources.
        /// </summary>
        public static bool IsIconEnabled = false;
        public static string CustomTitle = "";
        public static string CurrentUser = "";
        /// <summary>
        /// The port texts are separate from PrimaryPort and SecondaryPort; changing one does not
        /// update the other.
        /// </summary>
        public static string PrimaryPortText = "2401";
        public static string SecondaryPortText = "2402";
        public static bool IsAutoStartEnabled = true;
        public static string DefaultProductCode = "EVVAREL";
        public static string LanguageCode = "de";
        public static bool IsLanguageDetect = true;
        public static string DefaultNamespace = "EVVAREL";
        public static bool IsConfigLoaded = false;
        public static bool IsDebugLogEnabled = true;
        /// <summary>
        /// Computed once at type initialization from the startup folder and product name with a
        /// ".dbg" extension.
        /// </summary>
        public static string DebugLogPath = string.Concat(Application.StartupPath, "\\", Application.ProductName, ".dbg");
        public static int MaxLineWidth = 34;
        public static int LogLevel = 1;
        public static int ReconnectDelaySeconds = 30;
        public static string ServiceName = "SearchServer";
        public static string StatusMessage = "";
        public static bool IsServerRunning = false;
        public static bool IsServerListening = true;
        /// <summary>
        /// The ten elements start as default structs, whose string fields are null rather than the
        /// empty strings the ServerSlot constructor sets.
        /// </summary>
        public static ServerSlot[] ServerSlots = new ServerSlot[10];
        /// <summary>
        /// Both lists are emptied by ClearAll.
        /// </summary>
        public static SortedList ActiveSessions = new SortedList();
        public static SortedList SessionIndex = new SortedList();

        public static BrameRia.TaskList.TaskListScheduler Scheduler;
        /// <summary>
        /// Created at type initialization with empty and zero arguments, before any configuration
        /// is loaded.
        /// </summary>
        public static BrameRia.Connection.ServerConnection ServerLink = new BrameRia.Connection.ServerConnection("", 0, 0, true);

        /// <summary>
        /// Options of this server: OutlookSupport (not 0) lets the FileWatcher offer the Outlook folders.
        /// </summary>
        public class ServerOptions
        {
            /// <summary>
            /// Any value other than 0 enables the Outlook folders; the default 1 enables them.
            /// </summary>
            public static int OutlookSupport = 1;
        }

        public struct ServerSlot
        {
            public string Name;
            public string Description;
            public string FilePath;
            public string HostAddress;
            public string Owner;
            public string Location;
            public bool IsActive;
            public string Notes;
            /// <summary>
            /// Sets every string to "" and IsActive to false, unlike default(ServerSlot), which
            /// leaves the strings null.
            /// </summary>
            public ServerSlot(string Name)
            {
                this.Name = Name;
                Description = "";
                FilePath = "";
                HostAddress = "";
                Owner = "";
                Location = "";
                IsActive = false;
                Notes = "";
            }
        }

    }
}
