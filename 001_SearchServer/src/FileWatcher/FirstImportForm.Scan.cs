/*
 * Collects the files and mail folders for a first import run and lists them in logBox.
 * StartFirstImport walks every entry in ImportRegistry.watchEntries and stores it in currentEntry.
 * For directory entries it builds an extension string with BuildExtensionFilter and fills
 * WorkingList through the recursive ScanFolder, which skips paths and files matched by the
 * ActiveSessions exclusions. For mail entries it connects to Outlook through COM, then
 * ImportOutlookFolder and SearchSubFolders find the folder by its slash path and pass it to
 * ImportFolderItems. ScanFolder reads currentEntry, WorkingList and isDirty, so currentEntry must
 * be set before any scan.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Resources;



namespace BrameRia.FileWatcher
{
	public partial class FirstImportForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds a string in which each extension ends with a semicolon, from the entry's flags;
        /// WatchDOC plus WatchPDF gives ".doc;.pdf;". Callers test extensions against this string
        /// with IndexOf.
        /// </summary>
        private string BuildExtensionFilter(ImportRegistry.WatchEntry UserAccount)
        {
            string SearchText = "";

            if (UserAccount.WatchDOC) SearchText = SearchText + ".doc;";
            if (UserAccount.WatchPDF) SearchText = SearchText + ".pdf;";
            if (UserAccount.WatchPPT) SearchText = SearchText + ".ppt;";
            if (UserAccount.FilterDocs) SearchText = SearchText + ".txt;";
            if (UserAccount.XTextDocument) SearchText = SearchText + ".xtxt;";
            if (UserAccount.WatchXLS) SearchText = SearchText + ".xls;";
            if (UserAccount.FilterMail) SearchText = SearchText + ".xml;";
            if (UserAccount.FilterArchives) SearchText = SearchText + ".html;.htm;";

            //+ Erweiterungen
            for (int ij = 0; ij < DalbeLia.SearchServer.Settings.SessionIndex.Count; ij++)
            {
                string ExtKey = (string)DalbeLia.SearchServer.Settings.SessionIndex.GetKey(ij);
                string ExtItem = (string)DalbeLia.SearchServer.Settings.SessionIndex.GetByIndex(ij);

                // Removing asterisks turns a key such as "*.doc" into ".doc", so it can be found
                // inside the flag-built string.
                ExtKey = ExtKey.Replace("*", "");
                ExtItem = ExtItem.Replace("*", "");

                // A SessionIndex value is appended when its key occurs anywhere in the string
                // built so far. The test is by substring, so a key ".htm" also matches inside
                // ".html;".
                if (SearchText.IndexOf(ExtKey) > -1)
                {
                    SearchText = SearchText + ExtItem + ";";
                }
            }
            //- Erweiterungen

            return SearchText;
        }

        /// <summary>
        /// Only ActiveSessions entries whose value is "*.*" count as whole-directory exclusions,
        /// and they match when the key text occurs anywhere in the path. An empty key throws on
        /// Substring(0, 1).
        /// </summary>
        public bool IsExcludedPath(string s)
        {
            for (int ii = 0; ii < DalbeLia.SearchServer.Settings.ActiveSessions.Count; ii++)
            {
                string DirNode = (string)DalbeLia.SearchServer.Settings.ActiveSessions.GetKey(ii);
                string DirItem = (string)DalbeLia.SearchServer.Settings.ActiveSessions.GetByIndex(ii);

                if (DirItem == "*.*")
                {
                    string myFullName = s;
                    // With a leading "*" on the key, the first character is dropped from both the
                    // path and the key before the substring test.
                    if (DirNode.Substring(0, 1) == "*")
                    {
                        myFullName = myFullName.Substring(1);
                        DirNode = DirNode.Substring(1);
                    }


                    if (myFullName.IndexOf(DirNode) > -1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both inputs are lowercased but the keys and values are not, so matching relies on them
        /// being stored in lower case. The first entry whose key occurs in the path and whose value
        /// covers the extension ends the search with true.
        /// </summary>
        public bool MatchesExcludedFile(string FullName, string FileExtension)
        {
            FileExtension = FileExtension.ToLower();
            FullName = FullName.ToLower();

            for (int ii = 0; ii < DalbeLia.SearchServer.Settings.ActiveSessions.Count; ii++)
            {
                string myFullName = FullName;

                string DirNode = (string)DalbeLia.SearchServer.Settings.ActiveSessions.GetKey(ii);
                string DirItem = (string)DalbeLia.SearchServer.Settings.ActiveSessions.GetByIndex(ii);

                if (DirNode.Substring(0, 1) == "*")
                {
                    myFullName = myFullName.Substring(1);
                    DirNode = DirNode.Substring(1);
                }

                if (myFullName.IndexOf(DirNode) >= 0)
                {
                    // "*.*" excludes every file under the key. Otherwise the extension is looked
                    // up in the value; ".tmp" matches a value "*.tmp;*.bak".
                    if (DirItem == "*.*") return true;
                    if (DirItem.IndexOf(FileExtension) > -1)
                    {
                        return true;
                    }
                }
            }


            return false;
        }


        /// <summary>
        /// IsInFolder decides whether PathToList's own files are listed, and IsSubFolder whether
        /// child folders are entered. The recursive call passes false for IsInFolder because the
        /// loop has already listed each child's files.
        /// </summary>
        public void ScanFolder(string PathToList, bool IsInFolder, bool IsSubFolder, string SearchText)
        {
            // The lowercased ProductCode without its last character names a folder that is never
            // scanned.
            string ds = DalbeLia.SearchServer.Settings.ProductCode.ToLower();
            ds = ds.Substring(0, ds.Length - 1);

            if (PathToList.ToLower() == ds.ToLower()) return;

            // Paths containing ":\recycler" are skipped with everything below them.
            if (PathToList.ToLower().IndexOf(":\\recycler") > -1)
            {
                return;
            }

            //+ AdditionalExcludedDirectories
            if (IsExcludedPath(PathToList.ToLower()))
            {
                return;
            }
            //- AdditionalExcludedDirectories



            if (IsInFolder)
            {
                //+7: no directory no load
                if (!Directory.Exists(PathToList)) return;

                // Files are matched here by extension, not by the GetFiles pattern.
                string[] filesInPath = Directory.GetFiles(PathToList, "*.*");
                foreach (string fileName in filesInPath)
                {
                    int DotPos = fileName.LastIndexOf(".");
                    string FileExtension = "";

                    // A name without a dot keeps an empty extension. The FileExtension != "" test
                    // below rejects it, because IndexOf("") returns 0 and would otherwise match.
                    if (DotPos > -1)
                    {
                        FileExtension = fileName.Substring(DotPos).ToLower();
                    }

                    // The extension is found by substring search in SearchText. With ".html;" in
                    // the filter, a ".htm" file also passes, and ".do" would pass against ".doc;".
                    if (SearchText.IndexOf(FileExtension) > -1 && FileExtension != "" && !MatchesExcludedFile(fileName, FileExtension))
                    {
                        // A file is queued only if its name does not start with "~" and it is
                        // either absent from ImportedFiles or was written after LastFileCheck
                        // (both UTC-compared through LastWriteTimeUtc).
                        FileInfo Fi = new FileInfo(fileName);
                        //get only no temporary files
                        if (Fi.Name.Substring(0, 1) != "~" && (currentEntry.ImportedFiles.IndexOf(fileName) < 0 || currentEntry.LastFileCheck < Fi.LastWriteTimeUtc))
                        {
                            this.WorkingList.Add(fileName);
                            // Files absent from ImportedFiles are logged as imported, and known
                            // but newer files as updated. Nothing is logged unless isDirty is set.
                            if (currentEntry.ImportedFiles.IndexOf(fileName) < 0)
                            {
                                //+ 7 Progress output after Firstimport button pressed
                                if (isDirty) this.logBox.Text += fileName + resourceManager.GetString("FirstImport.Imported") + "\n";
                            }
                            else
                            {
                                if (isDirty) this.logBox.Text += fileName + resourceManager.GetString("FirstImport.Updated") + "\n";
                            }
                        }
                    }

                }
            }

            if (IsSubFolder)
            {
                string[] childAdDirectoryPaths = Directory.GetDirectories(PathToList);
                foreach (string ChildDirectory in childAdDirectoryPaths)
                {
                    if (PathToList.ToLower() == ds.ToLower()) break;


                    if (PathToList.ToLower().IndexOf(":\recycler") > -1)
                    {
                        break;
                    }


                    //+ AdditionalExcludedDirectories
                    if (IsExcludedPath(PathToList.ToLower()))
                    {
                        break;
                    }
                    //- AdditionalExcludedDirectories

                    try
                    {
                        // A failure while reading one child folder, for example access denied, is
                        // logged in the catch below, and the loop continues with the next sibling.
                        string[] FilesInPath2 = Directory.GetFiles(ChildDirectory, "*.*");
                        foreach (string fileName in FilesInPath2)
                        {
                            int DotPos = fileName.LastIndexOf(".");
                            string FileExtension = "";
                            if (DotPos > -1)
                            {
                                FileExtension = fileName.Substring(DotPos).ToLower();
                            }

                            if (SearchText.IndexOf(FileExtension) > -1 && FileExtension != "" && !MatchesExcludedFile(fileName, FileExtension))
                            {


                                FileInfo Fi = new FileInfo(fileName);
                                //get only no temporary files
                                if (Fi.Name.Substring(0, 1) != "~" && (currentEntry.ImportedFiles.IndexOf(fileName) < 0 || currentEntry.LastFileCheck < Fi.LastWriteTimeUtc))
                                {
                                    this.WorkingList.Add(fileName);
                                    if (currentEntry.ImportedFiles.IndexOf(fileName) < 0)
                                    {
                                        //+ 7 Progress output after FirstSearch button pressed
                                        if (isDirty) this.logBox.Text += fileName + resourceManager.GetString("FirstImport.Imported") + "\n";
                                    }
                                    else
                                    {
                                        if (isDirty) this.logBox.Text += fileName + resourceManager.GetString("FirstImport.Updated") + "\n";
                                    }
                                }

                            }

                        }

                        // The recursion lists the child's subfolders. IsInFolder is false because
                        // the child's own files were just added above.
                        ScanFolder(ChildDirectory, false, IsSubFolder, SearchText);

                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine("dirsearch - Fehler bei : " + ChildDirectory.ToString() + " " + ex.Message);
                        AppSettings.WriteLog(this.Name + " dirsearch - Fehler bei : " + ChildDirectory.ToString() + " " + ex.Message);
                    }

                }

            }
        }

        /// <summary>
        /// Sets isDirty to true for the whole run, so ScanFolder writes per-file progress lines
        /// into logBox, and resets it to false at the end. While isDirty stays true, the !isDirty
        /// branches that build a status list are skipped. A null sender also skips the listing loop
        /// for directory entries.
        /// </summary>
        private void StartFirstImport(object sender, System.EventArgs e)
        {
            this.logBox.Text = "";
            StringBuilder SbStatusMeldung = new StringBuilder();

            isDirty = true;
            this.Cursor = Cursors.WaitCursor;

            for (int Middle = 0; Middle < ImportRegistry.watchEntries.Count; Middle++)
            {
                currentIndex = Middle;
                currentEntry = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(Middle);
                if (!isDirty)
                {
                    this.logBox.Text = resourceManager.GetString("FirstImport.CalculatingMyWorkingList");
                }
                // Repaints the log before the scan, which blocks the UI thread.
                this.logBox.Refresh();
                this.Cursor = Cursors.WaitCursor;

                // Only enabled entries are processed. WatchType 0 is scanned as a directory tree
                // and WatchType 1 as an Outlook folder; other values are ignored.
                if (currentEntry.WatchType == 0 && currentEntry.Enabled)
                {
                    string PathToList = currentEntry.PathToWatch;
                    // WorkingList is cleared for each entry, so after the scan it holds only that
                    // entry's files.
                    WorkingList.Clear();
                    string SearchText = BuildExtensionFilter(currentEntry);
                    ScanFolder(PathToList, true, currentEntry.ExploreSubStructure, SearchText);


                    if (sender != null)
                    {
                        for (int Index = 0; Index < this.WorkingList.Count; Index++)
                        {
                            if (!isDirty) SbStatusMeldung.Append(" " + (string)WorkingList[Index] + "\n");
                        }
                    }
                }

                if (currentEntry.WatchType == 1 && currentEntry.Enabled)
                {
                    // The first six characters of PathToWatch are dropped, and the rest is the
                    // slash path that ImportOutlookFolder compares with folder names. A
                    // PathToWatch shorter than six characters throws here.
                    string MyServer = currentEntry.PathToWatch.Substring(6);
                    WorkingList.Clear();
                    bool MyFirst = false;
                    this.ImportOutlookFolder(MyServer, currentEntry.WatchType, currentEntry.ExploreSubStructure, MyFirst);

                    // Mail results are added to the status text whatever isDirty is.
                    for (int Index = 0; Index < this.WorkingList.Count; Index++)
                    {
                        SbStatusMeldung.Append((string)WorkingList[Index] + "\n");
                    }
                }
            }


            if (!isDirty) this.logBox.Text = SbStatusMeldung.ToString();
            // Log text shorter than five characters is treated as nothing found and replaced by
            // the NoNewFiles message.
            if (this.logBox.Text.Length < 5)
            {
                this.logBox.Text = resourceManager.GetString("FirstImport.NoNewFiles");
            }


            this.Cursor = Cursors.Default;

            isDirty = false;


        }

        /// <summary>
        /// Checks whether a top-level Outlook folder exists, compared case-insensitively. Only the
        /// part before the first "/" is used, so "Mailbox/Inbox" is checked as "Mailbox".
        /// </summary>
        bool HasOutlookFolder(string Folder)
        {
            //+ 7 folder typ abgeschnitten
            int Slash = Folder.IndexOf(@"/");
            if(Slash>-1)
            {
                Folder = Folder.Substring(0,Slash);
            }
            //- folder typ abgeschnitten

            int OutlookStartCount = 0;

            Outlook.ApplicationClass application = null;
            // Each failed COM creation increments OutlookStartCount. The first seven failures
            // retry and the eighth returns false, so at most eight attempts are made.
            while (true)
            {
                try
                {
                    application = new Outlook.ApplicationClass();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Process[] allProcesses = Process.GetProcessesByName("outlook");
                    Application.DoEvents();
                }
                catch
                {
                    OutlookStartCount++;
                    if (OutlookStartCount < 8)
                    {
                        continue;
                    }
                    return false;
                }
                break;
            }

            // Folders of the MAPI namespace are the top-level stores. GetFirst and GetNext walk
            // them until GetNext returns null.
            Outlook._NameSpace OutlookNamespace = application.GetNamespace("MAPI");
            Application.DoEvents();
            Outlook.Folders f = OutlookNamespace.Folders;
            Application.DoEvents();
            Outlook.MAPIFolder folder = f.GetFirst();
            Application.DoEvents();
            while (folder != null)
            {
                if (folder.Name.ToLower() == Folder.ToLower())
                {
                    return true;
                }
                else
                {
                    folder = f.GetNext();
                    Application.DoEvents();
                }
            }

            return false;
        }


        /// <summary>
        /// Returns the names of the top-level MAPI folders, using the same eight-attempt connect
        /// loop. If every attempt fails, it returns an empty list.
        /// </summary>
        ArrayList GetOutlookFolderNames()
        {
            ArrayList TmpResult = new ArrayList();


            int OutlookStartCount = 0;

            Outlook._Application application = null;
            while (true)
            {
                try
                {
                    application = new Outlook.ApplicationClass();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Process[] allProcesses = Process.GetProcessesByName("outlook");
                    Application.DoEvents();
                }
                catch
                {
                    OutlookStartCount++;
                    if (OutlookStartCount < 8)
                    {
                        continue;
                    }
                    return TmpResult;
                }
                break;
            }

            Outlook._NameSpace OutlookNamespace = application.GetNamespace("MAPI");
            Application.DoEvents();
            Outlook.Folders f = OutlookNamespace.Folders;
            Application.DoEvents();
            Outlook.MAPIFolder folder = f.GetFirst();
            Application.DoEvents();
            while (folder != null)
            {
                TmpResult.Add(folder.Name);
                folder = f.GetNext();
                Application.DoEvents();
            }

            return TmpResult;
        }




        /// <summary>
        /// Snapshots the Outlook process IDs before creating the COM object. After creation, IDs
        /// seen in both snapshots are removed and new ones are added, so OutlooksList ends up
        /// holding IDs present in only one snapshot. Returns true once a folder whose path equals
        /// FullUserAccount has been handed to ImportFolderItems.
        /// </summary>
        private bool ImportOutlookFolder(string FullUserAccount, int InfoType, bool ImportSubFolders, bool ItsMyFirstImport)
        {
            int OutlookStartCount = 0;

            Outlook._Application application = null;
            Process[] OldestOutlooks = Process.GetProcessesByName("outlook");
            SortedList OutlooksList = new SortedList();
            for (int ii = 0; ii < OldestOutlooks.Length; ii++)
            {
                OutlooksList.Add(OldestOutlooks[ii].Id, OldestOutlooks[ii]);
            }

            while (true)
            {
                try
                {
                    Application.DoEvents();
                    Application.DoEvents();

                    application = new Outlook.ApplicationClass();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Process[] NewestOutlooks = Process.GetProcessesByName("outlook");
                    for (int ii = 0; ii < NewestOutlooks.Length; ii++)
                    {
                        int i2 = OutlooksList.IndexOfKey(NewestOutlooks[ii].Id);
                        if (i2 > -1)
                        {
                            OutlooksList.RemoveAt(i2);
                        }
                        else
                        {
                            OutlooksList.Add(NewestOutlooks[ii].Id, NewestOutlooks[ii]);
                        }
                    }

                }
                catch (Exception ex)
                {
                    OutlookStartCount++;
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();

                    if (OutlookStartCount < 8)
                    {
                        continue;
                    }
                    // Reached on the eighth failed connect; the error is written to the console
                    // and to the application log.
                    System.Console.WriteLine("Fehler bei Outlook Connect: " + ex.Message);
                    AppSettings.WriteLog(this.Name + " Fehler bei Outlook Connect: " + ex.Message);
                    return false;
                }
                break;
            }

            Outlook._NameSpace OutlookNamespace = application.GetNamespace("MAPI");
            Outlook.Folders f = OutlookNamespace.Folders;
            Application.DoEvents();

            Outlook.MAPIFolder folder = f.GetFirst();

            bool found = false;

            // Top-level names are compared exactly and case-sensitively, unlike HasOutlookFolder.
            // currentFolderId keeps the EntryID of the top-level folder being searched, so a match
            // found by SearchSubFolders leaves it on that folder's top-level ancestor.
            while (folder != null)
            {
                currentFolderId = folder.EntryID.ToString();
                if (folder.Name == FullUserAccount)
                {
                    ImportFolderItems(folder, ItsMyFirstImport, ImportSubFolders, folder.Folders, folder.Name);
                    return true;
                }
                else
                {
                    if (folder.Folders.Count > 0)
                    {
                        // A true result means a nested folder matched and has already been
                        // imported, so the walk stops.
                        found = SearchSubFolders(found, FullUserAccount, InfoType, ImportSubFolders, folder.Folders, folder.Name, ItsMyFirstImport);
                        if (found)
                        {
                            return true;
                        }
                    }
                }
                folder = f.GetNext();
            }

            return false;
        }

        /// <summary>
        /// Searches depth-first through the folder's subfolders. It builds each folder's slash path
        /// from its parent's path and returns true at the first exact match after importing it.
        /// InfoType is only passed on to the recursive calls.
        /// </summary>
        private bool SearchSubFolders(bool found, string FullUserAccount, int InfoType, bool ImportSubFolders, Outlook.Folders f, string PreviousName, bool ItsMyFirstImport)
        {
            Application.DoEvents();
            Outlook.MAPIFolder folder = f.GetFirst();
            Application.DoEvents();
            while (folder != null)
            {
                // For example, "Mailbox" and a child "Inbox" give "Mailbox/Inbox", which is the
                // form FullUserAccount must take.
                string cp = PreviousName + "/" + folder.Name;
                if (cp == FullUserAccount)
                {
                    ImportFolderItems(folder, ItsMyFirstImport, ImportSubFolders, folder.Folders, cp);
                    return true;
                }
                else
                {
                    if (folder.Folders.Count > 0)
                    {
                        found = SearchSubFolders(found, FullUserAccount, InfoType, ImportSubFolders, folder.Folders, PreviousName + "/" + folder.Name, ItsMyFirstImport);
                        if (found)
                        {
                            return true;
                        }
                    }
                }
                folder = f.GetNext();
            }
            return false;
        }
    }
}
