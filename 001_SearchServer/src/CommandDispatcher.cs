/*
 * Turns a text command into a reply. The first space-separated word picks a handler from a
 * name-to-number table, which is built on first use, and the rest of the line goes to that handler
 * as its arguments. ExecuteCommand returns only the reply text, while strCommand also returns the
 * time-sorted hit handles of a select. Handlers pass the work to search, structure, import,
 * archive and console code, and an unknown word gets a fixed error reply. Each call ends by
 * recomputing structure depths when the shared Settings flag marks them dirty.
 */
namespace DalbeLia.SearchServer {
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;

    /// <summary>
    /// Holds no fields of its own. The only state it touches is the command table kept in
    /// CommandRegistry and the Settings values that the handlers read and change.
    /// </summary>
    public class CommandDispatcher
    {

        /// <summary>
        /// Forwards to strCommand and throws away the handle list that it returns, so callers of
        /// this method see only the reply text.
        /// </summary>
        public static StringBuilder ExecuteCommand(string command, int outputMode, string sessionId)
        {
            StringBuilder result = new StringBuilder();
            string commandText = command;
            int mode = outputMode;

            ArrayList list = null;
            result = strCommand(commandText, mode, out list, sessionId);
            return result;
        }

        // In-process callers pass "g10_intern" and HTTP callers without login no session id: both are the server's own session 0.
        static int SessionNumber(string SessionID)
        {
            // A numeric id outside the int range also fails TryParse and leaves 0, so it lands on
            // session 0 as well.
            int number = 0;
            int.TryParse(SessionID, out number);
            return number;
        }

        /// <summary>
        /// Returns the reply text. arrList is always a new list, and only a select that finds a "
        /// Hits" marker fills it, with the handles it reports.
        /// </summary>
        public static StringBuilder strCommand(string TheCommand, int Outputmode, out ArrayList arrList, string SessionID)
        {
            // The table is built once and then shared through CommandRegistry, so later calls only
            // look words up in it.
            if (CommandRegistry.DispatcherCommands == null)
            {
                // Keys must be unique and in lower case: Add throws on a duplicate key, and
                // lookups use the command word lowercased. Several keys may share one number,
                // which makes them aliases for the same handler.
                Hashtable hashtable = new Hashtable(90, 0.5f);
                hashtable.Add("select", 0);
                hashtable.Add("fetch", 1);
                hashtable.Add("fetchteaser", 2);
                hashtable.Add("getfrompath", 3);
                hashtable.Add("getproperties", 4);
                hashtable.Add("addproperties", 5);
                hashtable.Add("asso", 6);
                hashtable.Add("wordlist", 7);
                hashtable.Add("getuncpath", 8);
                hashtable.Add("rankselect", 9);
                hashtable.Add("math", 10);
                hashtable.Add("define", 11);
                hashtable.Add("readstruct", 12);
                hashtable.Add("readstructtemplate", 13);
                hashtable.Add("setnodealias", 14);
                hashtable.Add("setfieldalias", 15);
                hashtable.Add("setdoubles", 16);
                hashtable.Add("sethide", 17);
                hashtable.Add("setsoft", 18);
                hashtable.Add("setcleaner", 19);
                hashtable.Add("setcouple", 20);
                hashtable.Add("buildinfotree", 21);
                hashtable.Add("buildcouplefields", 22);
                hashtable.Add("setsynonym", 23);
                hashtable.Add("swapstruct", 24);
                hashtable.Add("soundslike", 25);
                hashtable.Add("insertdata", 26);
                hashtable.Add("insert", 27);
                hashtable.Add("insertstruct", 28);
                hashtable.Add("insertstructrelation", 29);
                hashtable.Add("isstopword", 30);
                hashtable.Add("deletehandle", 31);
                hashtable.Add("hidehandle", 32);
                hashtable.Add("versioninarchiv", 33);
                hashtable.Add("deletebyarchiv", 34);
                hashtable.Add("loaddb", 35);
                hashtable.Add("_g10int_getstructdesc", 36);
                hashtable.Add("_g10showconsole", 37);
                hashtable.Add("_g10hideconsole", 38);
                hashtable.Add("_g10showimporter", 39);
                hashtable.Add("_g10startautoimporter", 40);
                hashtable.Add("_g10hideimporter", 41);
                hashtable.Add("_g10killserver", 42);
                hashtable.Add("_g10loaddatabase", 43);
                // the importers' commands (DalbeLia.Importer): ServerClient.OpenDatabase, BatchImportForm, AccessImportForm
                hashtable.Add("opendb", 35);
                // change runs the same XML import as insert. insertrefresh maps to 43, whose case
                // does nothing and so returns an empty reply.
                hashtable.Add("change", 27);
                hashtable.Add("insertrefresh", 43);
                CommandRegistry.DispatcherCommands = hashtable;
            }
            arrList = new ArrayList();
            StringBuilder stringBuilder = new StringBuilder();
            string commandWord = "";
            string arguments = "";
            long timeValue = -1L;
            // An empty command becomes "unknown ". That splits into the word "unknown", which is
            // not in the table, so it gets the default reply.
            if (TheCommand.Length == 0)
            {
                TheCommand = "unknown ";
            }
            // Only the first space separates the word from the arguments. "select a b" gives the
            // word "select" and the arguments "a b". A leading space gives an empty word, which is
            // unknown.
            int spaceIndex = TheCommand.IndexOf(" ");
            if (spaceIndex < 0)
            {
                commandWord = TheCommand;
                arguments = "";
            }
            else
            {
                commandWord = TheCommand.Substring(0, spaceIndex);
                arguments = TheCommand.Substring(spaceIndex + 1);
            }
            string commandName = commandWord.ToLower();
            int commandIndex = -1;
            // The Hashtable indexer returns null for a missing key, so an unknown word keeps index
            // -1 and falls to the default case.
            if (commandName != null && CommandRegistry.DispatcherCommands[commandName] != null)
            {
                commandIndex = (int)CommandRegistry.DispatcherCommands[commandName];
            }
            switch (commandIndex)
            {
                case 43:
                    break;

                case 0:
                    {
                        // The query reply is parsed and then rebuilt. If it has no " Hits" marker,
                        // the reply is empty and arrList stays empty.
                        stringBuilder = SearchIndexer.RunQuery(arguments, Outputmode, SessionNumber(SessionID));
                        string hitText = stringBuilder.ToString();
                        stringBuilder = new StringBuilder();
                        int hitsIndex = hitText.IndexOf(" Hits");
                        if (hitsIndex < 0) break;
                        // Adding 6 skips the six characters of " Hits " itself. For example "3
                        // Hits 5;9;2" leaves "5;9;2" to be split into handles.
                        hitText = hitText.Substring(hitsIndex + 6);
                        arrList.Clear();
                        arrList = ServerUtilities.SplitToInt64List(hitText, ';', true);
                        if (Settings.IsTrialMode)
                        {
                            // In trial mode the handles are filtered by folder before sorting, so
                            // the count written below can be smaller than the one the query
                            // reported.
                            arrList = Settings.AuxiliaryData.FilterByFolders(arrList, Settings.LastSearchText, false);
                        }
                        arrList = Settings.TimeIndexer.SortByTime(arrList);
                        long handle = -1L;
                        // The rebuilt reply reads "count Hits h1;h2;" and ends with a semicolon.
                        // The count is that of the filtered, sorted list.
                        stringBuilder.Append(string.Concat(arrList.Count.ToString(), " Hits "));
                        for (int index = 0; index < arrList.Count; index++)
                        {
                            handle = (long)arrList[index];
                            stringBuilder.Append(string.Concat(handle.ToString(), ";"));
                        }
                        break;
                    }

                case 1:
                    {
                        stringBuilder = SearchIndexer.RunFilteredSearch(arguments, Outputmode);
                        break;
                    }

                case 2:
                    {
                        // The PDF mode setting is switched on only for this fetch. The finally
                        // block restores the old value even when parsing throws.
                        bool previousPdfMode = Settings.IsPdfMode;
                        Settings.IsPdfMode = true;
                        try
                        {
                        // Output mode 1 is forced whatever the caller asked for, because the code
                        // below parses the fetch result as XML.
                        Outputmode = 1;
                        stringBuilder = SearchIndexer.RunFilteredSearch(arguments, Outputmode);
                        XmlDocument document = new XmlDocument();
                        // LoadXml throws when the fetch result is not well-formed XML. The
                        // exception leaves this method after the finally block has run.
                        document.LoadXml(stringBuilder.ToString());
                        string props = ServerUtilities.ExtractXmlElement("_g10_props", stringBuilder.ToString());
                        string subject = ServerUtilities.ExtractXmlElement("Subject", stringBuilder.ToString());
                        string senderName = ServerUtilities.ExtractXmlElement("SenderName", stringBuilder.ToString());
                        string email = ServerUtilities.ExtractXmlElement("Email1", stringBuilder.ToString());
                        // When Email1 has fewer than three characters, the address is taken from
                        // Email2 instead.
                        if (email.Length < 3)
                        {
                            email = ServerUtilities.ExtractXmlElement("Email2", stringBuilder.ToString());
                        }
                        string recipient = ServerUtilities.ExtractXmlElement("To", stringBuilder.ToString());
                        string teaser = DocumentSummaryBuilder.ExtractSummary(document);
                        stringBuilder = new StringBuilder();
                        // The reply is a fixed run of sibling elements with no root element. Every
                        // text value is escaped, but the props element is inserted as it was
                        // extracted.
                        stringBuilder.Append(string.Concat("<Teaser>", ServerUtilities.EscapeXmlText(teaser), "</Teaser>"));
                        stringBuilder.Append(string.Concat("<SenderName>", ServerUtilities.EscapeXmlText(senderName), "</SenderName>"));
                        stringBuilder.Append(string.Concat("<To>", ServerUtilities.EscapeXmlText(recipient), "</To>"));
                        stringBuilder.Append(string.Concat("<Subject>", ServerUtilities.EscapeXmlText(subject), "</Subject>"));
                        stringBuilder.Append(string.Concat("<EMail>", ServerUtilities.EscapeXmlText(email), "</EMail>"));
                        stringBuilder.Append(string.Concat("<g10_props>", props, "</g10_props>"));
                        }
                        finally
                        {
                            Settings.IsPdfMode = previousPdfMode;
                        }
                        break;
                    }

                case 3:
                    {
                        ArrayList handles = new ArrayList();
                        Neuronen.FatherEntry fatherEntry = new Neuronen.FatherEntry(0);
                        // Arguments are folder paths separated by ';'. The handles of all the
                        // folders are gathered into one list and then sorted by time as a whole.
                        string[] folders = arguments.Split(';');
                        for (int index = 0; index < folders.Length; index++)
                        {
                            handles.AddRange(Settings.AuxiliaryData.GetFolderHandles(folders[index], true));
                        }
                        handles = Settings.TimeIndexer.SortByTime(handles);
                        stringBuilder = new StringBuilder();
                        stringBuilder.Append(string.Concat(handles.Count.ToString(), " Hits "));
                        long handle = -1L;
                        for (int index = 0; index < handles.Count; index++)
                        {
                            handle = (long)handles[index];
                            // Each entry has the form handle:master:time, and entries are
                            // separated by ';' with none at the end, unlike the select reply.
                            if (index == 0)
                            {
                                stringBuilder.Append(handle.ToString());
                            }
                            else
                            {
                                stringBuilder.Append(string.Concat(";", handle.ToString()));
                            }
                            // The same FatherEntry object is passed in on each pass of the loop.
                            // Convert.ToInt32 throws an OverflowException for a handle outside the
                            // int range.
                            fatherEntry = Neuronen.ReadFatherEntry(System.Convert.ToInt32(handle), fatherEntry);
                            stringBuilder.Append(string.Concat(":", fatherEntry.Masterstrukt.ToString()));
                            timeValue = Settings.TimeIndexer.GetTimeFromHandle(System.Convert.ToInt32(handle));
                            stringBuilder.Append(string.Concat(":", timeValue.ToString()));
                        }
                        break;
                    }

                case 4:
                    stringBuilder.Append(Properties.BuildStructureText(arguments, Outputmode));
                    break;

                case 5:
                    stringBuilder.Append(Properties.ParseAndStoreNeuronLine(arguments, Outputmode, Settings.WordlistStore));
                    break;

                case 6:
                    stringBuilder = HitRanker.RankedSearch(arguments, Outputmode, SessionID);
                    break;

                case 7:
                    stringBuilder = Settings.WordlistStore.DescribeWords(arguments, Outputmode);
                    break;

                case 8:
                    // The arguments are not used here. Only the caller's session number decides
                    // what FindFolders returns.
                    stringBuilder = Settings.AuxiliaryData.FindFolders("", SessionNumber(SessionID));
                    break;

                case 9:
                    stringBuilder = SearchIndexer.SearchAllCombinations(arguments, Outputmode, SessionID);
                    break;

                case 10:
                    stringBuilder = StatisticsFormatter.FormatStatistics(arguments, Outputmode);
                    break;

                case 11:
                    stringBuilder = Settings.WordlistStore.DescribeGroups(arguments, Outputmode);
                    break;

                case 12:
                    {
                        string text = "";
                        // The structure is exported as nodes when the dictionary is loaded, and as
                        // aliases otherwise.
                        if (Settings.IsDictionaryLoaded)
                        {
                            text = StructNodes.ExportNodes(arguments, Outputmode, "");
                        }
                        else
                        {
                            text = StructNodes.ExportAliases(arguments, Outputmode, "");
                        }
                        stringBuilder.Append(text);
                        break;
                    }

                case 13:
                    {
                        string text = StructNodes.LoadTemplate(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 14:
                    {
                        string text = StructNodes.SetNodeAlias(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 15:
                    {
                        string text = StructNodes.SetVariantAlias(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 16:
                    {
                        string text = Neuronen.SetDuplicatesFromString(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 17:
                    {
                        string text = StructNodes.HideVariant(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 18:
                    {
                        string text = StructNodes.MarkSoft(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 19:
                    {
                        string text = StructNodes.SetCleaner(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 20:
                    {
                        string text = StructNodes.CoupleVariant(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 21:
                    {
                        string text = InfoTreeBuilder.BuildInfoTreeForIds(arguments, Outputmode);
                        stringBuilder.Append(text);
                        break;
                    }

                case 22:
                    {
                        string text = InfoTreeBuilder.RegisterWords(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 23:
                    {
                        string text = Settings.WordlistStore.AddSynonym(arguments);
                        stringBuilder.Append(text);
                        break;
                    }

                case 24:
                    {
                        string text = StructNodes.SwapRelations(arguments, Outputmode, "");
                        // Depths are recomputed right after the swap, because swapping relations
                        // changes the structure that the depths are derived from.
                        StructNodes.ComputeDepths();
                        stringBuilder.Append(text);
                        break;
                    }

                case 25:
                    {
                        string soundText = Settings.WordlistStore.Sound.ShowWordSounds(arguments, Outputmode);
                        stringBuilder.Append(soundText);
                        break;
                    }

                case 26:
                    {
                        // The handle returned by the insert is placed inside the NewHandle element
                        // of the reply.
                        string newHandle = XmlDataImporter.ApplyInsertData(arguments, null, Settings.WordlistStore);
                        stringBuilder.Append(string.Concat("<Result>OK Datainserted</Result><NewHandle>", newHandle, "</NewHandle>"));
                        break;
                    }

                case 27:
                    {
                        string importResult = XmlDataImporter.ImportXml(arguments, Settings.WordlistStore);
                        stringBuilder.Append("<Result>OK Insert complete</Result>");
                        break;
                    }

                case 28:
                    {
                        string structResult = XmlDataImporter.ApplyStructDefinitions(arguments, null);
                        stringBuilder.Append("<Result>OK Struct inserted</Result>");
                        break;
                    }

                case 29:
                    {
                        string relationResult = XmlDataImporter.ApplyStructRelations(arguments, null);
                        stringBuilder.Append("<Result>OK Strcu Relation inserted</Result>");
                        break;
                    }

                case 30:
                    {
                        // Trimming happens first, so the length and number checks below see the
                        // argument without surrounding spaces.
                        arguments = arguments.Trim();
                        bool isStopword = false;
                        double number = -1.0;
                        // A word shorter than Settings.MaxRetries counts as a stopword. An empty
                        // argument is therefore True whenever that value is positive.
                        if (arguments.Length < Settings.MaxRetries)
                        {
                            isStopword = true;
                        }
                        else if (double.TryParse(arguments, NumberStyles.Any, null, out number) && !Settings.IsStopRequested)
                        {
                            isStopword = true;
                        }
                        else
                        {
                            isStopword = Settings.WordlistStore.IsStopword(arguments.ToLower());
                        }
                        // The reply is bool.ToString(), which means the literal text True or
                        // False.
                        stringBuilder.Append(isStopword.ToString());
                        break;
                    }

                case 31:
                    {
                        // The tree is hidden first and the property paths for the same argument
                        // are applied after it. The reply then echoes the argument as given.
                        string deleteResult = XmlDataImporter.HideNeuronTree(arguments, -1, true);
                        IndexBuilder.ApplyPropertyPaths(arguments);
                        stringBuilder.Append(string.Concat("<Result>OK Handle ", arguments, " deleted</Result>"));
                        break;
                    }

                case 32:
                    {
                        string hideResult = XmlDataImporter.MarkNeuronTreeHidden(arguments, -1, true);
                        // Same order as deletehandle, but the tree is marked hidden through
                        // MarkNeuronTreeHidden.
                        IndexBuilder.ApplyPropertyPaths(arguments);
                        stringBuilder.Append(string.Concat("<Result>OK Handle ", arguments, " are hide</Result>"));
                        break;
                    }

                case 33:
                    {
                        string versionText = Archiv.VersionsInArchiv(arguments);
                        stringBuilder.Append(versionText);
                        break;
                    }

                case 34:
                    {
                        string parameterText = arguments;
                        char[] separators = new char[]
                        {
                    ' '
                        };
                        // The first space-separated part is the first parameter. The remaining
                        // parts are joined again with single spaces, which gives back exactly the
                        // text after the first space, doubled spaces included. For example "12 My
                        // Archive" gives "12" and "My Archive".
                        string[] parts = parameterText.Split(separators);
                        string archiveName = "";
                        string archiveResult;
                        if (parts.Length > 1)
                        {
                            for (int partIndex = 1; partIndex < parts.Length; partIndex++)
                            {
                                if (partIndex > 1)
                                {
                                    archiveName += " ";
                                }
                                archiveName += parts[partIndex];
                            }
                            archiveResult = Archiv.DeleteByArchiv(parts[0], archiveName, true, SessionID);
                        }
                        else
                        {
                            // With no space in the arguments, the reply is a fixed error text
                            // followed directly by the arguments, with no separator between them.
                            archiveResult = string.Concat("Nicht genug Parameter", arguments);
                        }
                        stringBuilder.Append(archiveResult);
                        break;
                    }

                case 35:
                    // The reply starts by echoing the whole command. The database compare and the
                    // status elements follow after it.
                    stringBuilder.Append(string.Concat("loaddb in work!\n", TheCommand));
                    // the database loaded, as the HTTP bridge answers opendb (error 14: none loaded, 15: another one)
                    ServerError.ClearError();
                    // The error is cleared first, so the error XML below reflects only this
                    // comparison. The trimmed, lowercased argument is compared with SavePath
                    // exactly as it is stored.
                    if (arguments.Trim().ToLower() != Settings.SavePath) { ServerError.SetError(Settings.SavePath.Length < 1 ? 14 : 15, ""); }
                    // The elements are appended in a fixed order: error XML, DataBase with
                    // SavePath, TCPIPNumber with Settings.LastError, and TCPIPPort with
                    // PrimaryPort.
                    stringBuilder.Append(string.Concat(ServerError.BuildErrorXml(), "<DataBase>", Settings.SavePath, "</DataBase><TCPIPNumber>", Settings.LastError, "</TCPIPNumber><TCPIPPort>", Settings.PrimaryPort.ToString(), "</TCPIPPort>"));
                    break;

                case 36:
                    stringBuilder.Append(StructNodes.ExportStructXml(Outputmode));
                    break;

                case 37:
                    {
                        // The shared console form is shown, set to 816 by 544, and taken out of
                        // minimized or maximized state before the reply "ok".
                        Form consoleForm = (Form)MainConsoleForm.Instance;
                        consoleForm.Show();
                        consoleForm.Width = 816;
                        consoleForm.Height = 544;
                        consoleForm.WindowState = FormWindowState.Normal;
                        stringBuilder.Append("ok");
                        break;
                    }

                case 38:
                    {
                        Form consoleForm = (Form)MainConsoleForm.Instance;
                        // Hiding replies with empty text, unlike the show command, which replies
                        // "ok".
                        consoleForm.Hide();
                        break;
                    }

                case 39:
                    // Cases 39 to 42 only set a Settings flag. Only case 42 replies "ok", and the
                    // others reply with empty text.
                    Settings.IsImportRunning = true;
                    break;

                case 40:
                    Settings.IsConfigLoaded = true;
                    break;

                case 41:
                    Settings.IsServiceMode = true;
                    break;

                case 42:
                    Settings.IsIndexBuilding = true;
                    stringBuilder.Append("ok");
                    break;

                default:
                    // Unknown words, and the empty command, reply with a fixed text followed by a
                    // newline and the full command as received.
                    stringBuilder.Append(string.Concat("No possible command\n", TheCommand));
                    break;
            }
            // This runs after every command, unknown ones included. After a swapstruct the depths
            // can be computed a second time here if the flag is set.
            if (Settings.IsStructureDepthDirty)
            {
                StructNodes.ComputeDepths();
                Settings.IsStructureDepthDirty = false;
            }
            return stringBuilder;
        }
    }
}
