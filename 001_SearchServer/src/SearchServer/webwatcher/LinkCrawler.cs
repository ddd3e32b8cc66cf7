/*
 * Crawls one website from the start address in SiteSettings and mirrors each downloaded page into
 * a local folder tree under the data folder. Pages that are new or changed are uploaded to a
 * ServerConnection for import, each with a .ipi metadata file. CrawlSite downloads and saves the
 * start page, then ParseLinks pulls <a href> and <frame src> values from it. ProcessLink resolves
 * and filters each one and appends the accepted ones to LinkList. DownloadLinks then walks
 * LinkList while ParseLinks keeps adding to it, so the list acts as both the work queue and the
 * visited set. Initialize must run before CrawlSite because the settings, server and UI controls
 * it stores are used throughout.
 */
using System; 
using System.IO;
using System.Net;
using System.Collections;
using System.Windows.Forms;
using static BrameRia.WebWatcher.SiteStore;
using DalbeLia.SearchServer;
using BrameRia.WebWatcher;
using DalbeLia.Importer;
using BrameRia.Connection;
using System.Management;
using Microsoft.Win32;
using System.Collections.Specialized;


namespace BrameRia.WebWatcher
{   
    public class LinkCrawler
    {
        /// <summary>
        /// Not assigned or used by any method here; downloads go through HttpWebRequest in
        /// DownloadFile.
        /// </summary>
        public System.Net.WebClient WebClient;

        /// <summary>
        /// Absolute URLs accepted by ProcessLink, kept in discovery order. DownloadLinks reads it
        /// by index while ParseLinks appends to it, and ProcessLink's IndexOf check on it keeps
        /// each exact string from being queued twice.
        /// </summary>
        public ArrayList LinkList = new ArrayList();
        /// <summary>
        /// Keys are the text after the first seven characters of a mailto link, for example
        /// "info@host" from "mailto:info@host". Every value is false.
        /// </summary>
        public SortedList MailLinks = new SortedList(); //Hier sind die Mailadressen drinnen die gefunden wurden.
        public SortedList SortedPages = new SortedList();
        
        /// <summary>
        /// Gets the local path of each saved document, plus two "ServerImport:" names for each
        /// upload made by WriteImportFile.
        /// </summary>
        public ArrayList FileList = new ArrayList(); //hier sind alle Files drinnen, die in diesen Lauf auf den Server geschmissen wurden.

        public ArrayList ImporterAbsolutPath = new ArrayList();
        /// <summary>
        /// Appended directly to the data folder in BuildLocalPath to form the mirror root, so any
        /// separator has to be part of the value.
        /// </summary>
        public string SubFolder = "";
        /// <summary>
        /// SaveDocument appends one "url  new" line here for each newly saved page, and
        /// ChangedSites gets "url changed" lines the same way. CrawlSite puts both into the report
        /// mail.
        /// </summary>
        public string NewSites = "";
        public string ChangedSites = "";
        public ArrayList PendingLinks = new ArrayList();

        public ServerConnection Server;

        public SiteSettings Settings;

        public Label StatusLabel;
        private TextBox UrlTextBox;
        private NameValueCollection RequestHeaders;

        /// <summary>
        /// Passed to every request in DownloadFile and read back from the request afterwards, so
        /// all requests of one crawler instance share it.
        /// </summary>
        private CookieContainer Cookies;


        /// <summary>
        /// Stores the collaborators that the other methods use without null checks, and makes the
        /// status label visible so DownloadLinks can show progress in it.
        /// </summary>
        public void Initialize(SiteSettings settings, ServerConnection server, Label statusLabel, TextBox urlTextBox)
        {
            Settings = settings;
            Server = server;
            StatusLabel = statusLabel;
            StatusLabel.Visible = true;
            UrlTextBox = urlTextBox;
        }

        /// <summary>
        /// Entry point for one crawl. If the start page download returns zero bytes, nothing is
        /// saved, parsed or reported. The returned response is only dereferenced after size &gt; 0,
        /// because DownloadFile leaves it null when the request fails.
        /// </summary>
        public void CrawlSite()
        {
            string url = Settings.Url;
            string tempFile = Path.GetTempFileName();
            NameValueCollection headers = null;
            WebResponse response = null;
            int size = DownloadFile(url, tempFile, out response);

            if (size > 0)
            {
                string localFile = "";
                // Saves or compares the start page like any other page, so it can count as new or
                // changed in the report. localFile is the mirror path, which ParseLinks then reads
                // back.
                SaveDocument(url, Settings, tempFile, headers, out localFile, true, response);

                string content = ServerUtilities.ReadFileAsUtf8(localFile);
                string location = "";

                // A Content-Location header is used as the base URL when present. ResolveUrl
                // itself resolves against response.ResponseUri, though.
                location = response.Headers.Get("Content-Location");
		 
				if (location == null)
				{
					location = Settings.Url;
				}
				ParseLinks(content, Settings, location, response);

                // With OnlyStartPage set, only the start page is saved and LinkList is filled but
                // never downloaded.
                if (!Settings.OnlyStartPage)
                {
                    DownloadLinks(Settings, location, UrlTextBox, true, StatusLabel);
                }

                if (Settings.SendReport)
                {
                    // Builds the mail body in place: the new-site lines, then a heading, then the
                    // changed-site lines. The message goes to Settings.ReportAddress.
                    NewSites = "New websites:\n\n" + NewSites + "\n\nChanged websites:\n\n" + ChangedSites;
                    MailSender.SendMail("server@mailhost.example", Settings.ReportAddress, "", "", "New and changed sites on the website:\n\n" + Settings.Url, NewSites);
                }
            }
        }

        /// <summary>
        /// Decides whether a resolved URL may be queued, first by depth and then by the optional
        /// substring filters. The response argument plays no part in the decision.
        /// </summary>
        public bool IsAllowed(SiteSettings settings, string url, WebResponse response)
        {
            bool log = true;
            if (log)
            {
                ServerUtilities.AppendToLog("HREF.log", "IsAllowed testet : " + url);
            }

            string text = url;
            string[] parts = text.Split('/');
            int index;
            string filter;

            if (parts.Length - 3 > settings.MaxDepth)
            {
                return false;
            }

            // With filters off, every URL within the depth limit is allowed.
            if (!settings.UseFilter)
            {
                return true;
            }

            // A URL passes if it contains any filter key as a case-insensitive substring, so
            // "news" matches both "/News/" and "/newsletter.htm". With filters on but the
            // collection empty, every URL is refused.
            for (index = 0; index < settings.Filters.Count; index++)
            {
                filter = (string)settings.Filters.GetKey(index);
                if (url.ToLower().IndexOf(filter.ToLower()) > -1)
                {
                    if (log)
                    {
                        ServerUtilities.AppendToLog("HREF.log", "IsAllowed :  erlaubt!");
                    }
                    return true;
                }
            }

            if (log)
            {
                ServerUtilities.AppendToLog("HREF.log", "IsAllowed :  verweigert!");
            }

            return false;
        }

        // Analysiert ein a href='http://'
        public bool ProcessLink(string link, SiteSettings settings, string baseUrl, WebResponse response)
        {
            string lower = "";

            int index = -1;
            string authority = "";
            bool log = true;


            authority = settings.Url;
            // The authority is only used in the log line below, and it comes from the URI of the
            // page that contained the link.
            authority = (string)response.ResponseUri.Authority;

            if (log)
            {
                ServerUtilities.AppendToLog("HREF.log", "HRef Test von : " + link + " (" + baseUrl + " " + authority + " " + response.ResponseUri.AbsoluteUri + " " + response.ResponseUri.AbsolutePath + " " + response.ResponseUri.Scheme + ")");
            }

            int quote = link.IndexOf('\"');
            int position = 0;

            // A value starting with a double quote is cut at its closing quote, so "p.htm"
            // followed by trailing attribute text becomes p.htm. Any remaining quotes are then
            // removed, and backslashes become forward slashes.
            if (quote == 0)
            {
                link = link.Substring(1);
                quote = link.IndexOf('\"');
                if (quote > -1)
                {
                    link = link.Substring(0, quote);
                }
            }
            link = link.Replace("\"", "").Trim();
            link = link.Replace("\\", "/").Trim();

            position = 0;

            lower = link.ToLower();
            // mailto rausnehmen
            position = lower.IndexOf("mailto:");
            // mailto is detected anywhere in the lowered text, but the address is always taken
            // from the eighth character on. The link is recorded once, and true is returned
            // without touching LinkList.
            if (position > -1)
            {
                index = MailLinks.IndexOfKey(link.Substring(7));
                if (index < 0)
                {
                    MailLinks.Add(link.Substring(7), false);
                    if (log)
                    {
                        ServerUtilities.AppendToLog("HREF.log", "Zur Maillinklist zugefügt : ");
                    }
                }
                else
                {
                    if (log)
                    {
                        ServerUtilities.AppendToLog("HREF.log", "Schon in der Maillinklist! ");
                    }
                }

                return true;
            }

            // Aussortieren Teil eins nach der String Länge!!!
            link = ResolveUrl(settings.Url, baseUrl, link, response);

            // ResolveUrl returns an empty string for javascript links, bare anchors and values
            // shorter than two characters. The four-character minimum here drops all of those.
            lower = link.ToLower();

            if (link.Length < 4)
            {
                if (log)
                {
                    ServerUtilities.AppendToLog("HREF.log", "Aussortiert nach Buildref : zu kurz" + link);
                }
                return false;
            }

            // Aussortieren Teil zwei nach der eingegebenen Grenzen!!!
            bool allowed = IsAllowed(settings, link, response);
            if (!allowed)
            {
                return false;
            }

			int basePosition = 0;

            // Aussortieren Teil drei , falls gefordert nach den Links die unterhalb des Basepfades liegen!
            if (settings.OnlyBelowBase)
            {
                basePosition = lower.IndexOf(settings.Url.ToLower());
                if (basePosition > -1)
                {
                    if (lower.Substring(0, lower.Length - 1) == settings.Url.ToLower())
                    {
                        if (log)
                        {
                            ServerUtilities.AppendToLog("HREF.log", "Kein Link der tiefer geht und nur die sind erlaubt.  Also weg.");
                        }
                        return false;
                    }
                }
                else
                {
                    // Link was wir nicht wollen ...next ippl.
                    return false;
                }
            }
			
            string path = link;
            // The query string is cut off before looking for an extension, so dots inside
            // parameters such as "?f=a.zip" are not treated as the file extension.
            int queryPosition = path.IndexOf("?");

            if (queryPosition > -1)
            {
                path = path.Substring(0, queryPosition);

            }
            int dotPosition = path.LastIndexOf(".");
            int slashPosition = path.LastIndexOf("/");

            string extension = path.Substring(dotPosition);
            extension = extension.ToLower();

            //Der Punkt kommt vor der letzten slash = Kategorielink
            if (settings.OnlyPageLinks && dotPosition < slashPosition)
            {
                if (log)
                {
                    ServerUtilities.AppendToLog("HREF.log", "Kein Link auf eine Seite sondern auf Kategorie. Seitenlink gefordert, deshalb aussortiert. ");
                }
                return false;
            }

            if (!settings.AllowDownloads)
            {
                if (extension == ".exe" || extension == ".zip")
                {
                    if (log)
                    {
                        ServerUtilities.AppendToLog("HREF.log", "Scheinbar Download Link auf .exe oder .zip. Nicht erlaubt, also ausgeschlossen. ");
                    }
                    return false;
                }
            }

            // Aussortieren Teil Vier, schon in der Liste?
            index = LinkList.IndexOf(link);
            if (index < 0)
            {
                LinkList.Add(link);
                if (log)
                {
                    ServerUtilities.AppendToLog("HREF.log", "Zur Linkliste zugefügt. ");
                }

                return true;
            }
            else
            {
                if (log)
                {
                    ServerUtilities.AppendToLog("HREF.log", "Schon in der Linkliste vorhanden! ");
                }
            }

            return false;
        }

        /// <summary>
        /// Scans raw HTML for "&lt;a " and "&lt;frame " tags with plain case-insensitive string
        /// searches, not a parser. Each extracted value goes to ProcessLink with the same settings,
        /// base URL and response.
        /// </summary>
        public void ParseLinks(string html, SiteSettings settings, string baseUrl, WebResponse response)
        {
            string lower = html.ToLower();
            string tagLower;
            int start = 0;
            int end = 0;
            int attributePosition = 0;
            int spacePosition = 0;
            string tag;
            string link = "";

            start = lower.IndexOf("<a ");
            while (start > -1)
            {
                end = lower.IndexOf(">", start);
                if (end < 0)
                {
                    // An "<a " with no closing '>' is skipped by moving the search three
                    // characters past it, which also ends the loop when no later tag exists.
                    end = start + 3;
                }
                else
                {
                    // <A HREF..... gefunden
                    tag = html.Substring(start + 2, end - 2 - start);
                    tag = tag.Replace("\n", " ");
                    tag = tag.Replace("\t", " ");
                    // A single-quoted value has its opening quote turned into '/' and then all
                    // single quotes removed. href='p.htm' becomes href=/p.htm, which ResolveUrl
                    // then treats as root-relative.
                    tag = tag.Replace("='", "=/");
                    tag = tag.Replace("'", "");
                    tagLower = tag.ToLower();
                    attributePosition = tagLower.IndexOf("href=");
                    if (attributePosition > -1)
                    {
                        // The value runs from just after "href=" to the next space, or to the end
                        // of the tag text. Surrounding double quotes are left for ProcessLink to
                        // strip, so a quoted value that contains a space is cut at that space.
                        spacePosition = tagLower.IndexOf(" ", attributePosition + 5);
                        if (spacePosition < 0)
                        {
                            link = tag.Substring(attributePosition + 5);
                        }
                        else
                        {
                            link = tag.Substring(attributePosition + 5, spacePosition - attributePosition - 5);
                        }
                        ProcessLink(link, settings, baseUrl, response);
                    }

                }
                start = lower.IndexOf("<a ", end);
            }

            // Falls Frames vorhanden auch die durchsuchen ...
            start = lower.IndexOf("<frame ");
            while (start > -1)
            {
                end = lower.IndexOf(">", start);
                if (end < 0)
                {
                    break;
                }
                // Skips "<frame " and also drops the one character right before '>'. Math.Max
                // keeps the length at zero or more for very short tags.
                tag = html.Substring(start + 7, Math.Max(0, end - 1 - start - 7));
                tag = tag.Replace("'", "");
                attributePosition = tag.ToLower().IndexOf("src=");
                if (attributePosition > -1)
                {
                    spacePosition = tag.ToLower().IndexOf(" ", attributePosition + 4);
                    if (spacePosition < 0)
                    {
                        link = tag.Substring(attributePosition + 4);
                    }
                    else
                    {
                        link = tag.Substring(attributePosition + 4, spacePosition - attributePosition - 4);
                    }
                    bool appended = ProcessLink(link, settings, baseUrl, response);
                    ServerUtilities.AppendToLog("HREF.log", "Ergebniss Append: " + appended.ToString());
                }
                start = lower.IndexOf("<frame ", end);
            }
        }

        /// <summary>
        /// Turns a link into an absolute URL using the scheme, authority and full URI of the
        /// response the page came from. The pageUrl argument is replaced by that URI, and siteUrl
        /// is not used. An empty string means the link is to be ignored.
        /// </summary>
        public string ResolveUrl(string siteUrl, string pageUrl, string link, WebResponse response)
        {
            string folder = "";
            int index;
            string result = "";
            string root = "";
            root = response.ResponseUri.Scheme + "://" + response.ResponseUri.Authority;
            pageUrl = response.ResponseUri.AbsoluteUri;

            if (link.Length < 2)
            {
                return "";
            }
            // Für Fehlerkorrektur
            if (link.ToLower().IndexOf("javascript:") > -1)
            {
                return "";
            }

            // The fragment is removed first, so "p.htm#top" becomes "p.htm". A pure "#top" becomes
            // empty and is caught by the second length check.
            int anchor = link.IndexOf('#');
            if (anchor > -1)
            {
                link = link.Substring(0, anchor);
            }

            if (link.Length < 2)
            {
                return "";
            }

            // HTML-encoded ampersands in query strings are decoded so the same URL written both
            // ways dedupes to one entry.
            link = link.Replace("&amp;", "&");


            index = link.IndexOf("../");
            if (index > -1)
            {
                int slash = pageUrl.LastIndexOf("/");
                if (slash > -1)
                {
                    folder = pageUrl.Substring(0, slash);
                }
                while (index > -1)
                {
                    int lastSlash = folder.LastIndexOf("/");
                    folder = folder.Substring(0, lastSlash);
                    link = link.Substring(index + 3);
                    index = link.IndexOf("../");
                }
                result = folder + "/" + link;
                return result;
            }

            if (link.Substring(0, 1) == "/")
            {
                result = root + link;
                return result;
            }

            if (link.Substring(0, 2) == "./")
            {
                result = pageUrl.Substring(0, pageUrl.LastIndexOf("/")) + link.Substring(1);
                return result;
            }

            if (link.Substring(0, 1) == "#")
            {
                return "";
            }

            if (link.Length > 3)
            {
                // Any link starting with "http" (which includes https) is taken as already
                // absolute and returned unchanged, even if it points to another host. IsAllowed
                // and OnlyBelowBase decide whether it is kept.
                if (link.ToLower().Substring(0, 4) == "http")
                {
                    result = link;
                    return result;
                }
            }


            if (link.IndexOf("?") == 0)
            {
                string address = response.ResponseUri.AbsoluteUri;
                int queryPosition = address.IndexOf("?");
                if (queryPosition > -1)
                {
                    address = address.Substring(0, queryPosition);
                }
                result = address + link;
            }
            else
            {
                string address = response.ResponseUri.AbsoluteUri;
                int lastSlash = address.LastIndexOf("/");
                address = address.Substring(0, lastSlash);
                result = address + "/" + link;
            }

            return result;
        }

        /// <summary>
        /// Processes LinkList from the first entry to the last. Because the loop re-reads Count
        /// each pass, links that ParseLinks appends while it runs are visited in the same loop, so
        /// the crawl goes breadth-first until no new links appear. The textBox and flag parameters
        /// are not read; progress goes to progressLabel and the stored UrlTextBox.
        /// </summary>
        public void DownloadLinks(SiteSettings settings, string baseUrl, TextBox textBox, bool flag, Label progressLabel)
        {
            int index = 0;
            int changed = 0;
            int added = 0;
            HighResolutionTimer timer = new HighResolutionTimer();
            timer.Start();

            for (index = 0; index < LinkList.Count; index++)
            {
                // Checked before each link so a cancel from the form stops the crawl between
                // downloads, not during one. The final progress text and timing message are then
                // not written.
                if (SiteIndexForm.CancelRequested)
                {
                    return;
                }

                ServerUtilities.AppendToLog("Links.log", LinkList[index].ToString(), false, false);

                progressLabel.Text = index.ToString() + " / " + LinkList.Count.ToString();
                progressLabel.Refresh();

                // Lets the Windows Forms message loop run (repaints, the cancel button) because
                // the whole crawl runs on the UI thread.
                Application.DoEvents();

                string url = LinkList[index].ToString();
                if (url.Length > 3)
                {
                    string originalUrl = url;
                    if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
                    {
                        url = "http://" + url;
                    }

                    UrlTextBox.Text = url;
                    UrlTextBox.Refresh();

                    NameValueCollection headers = null;
                    string path = url;
                    int queryPosition = path.IndexOf("?");
                    if (queryPosition > -1)
                    {
                        path = path.Substring(0, queryPosition);

                    }
                    int dotPosition = path.LastIndexOf(".");
                    int slashPosition = path.LastIndexOf("/");

                    string extension = path.Substring(dotPosition);
                    extension = extension.ToLower();
                    // The OnlyPageLinks and download checks repeat ProcessLink's rules against the
                    // prefixed URL. Common image extensions and the configured IgnoredExtensions
                    // are skipped without a request.
                    if (settings.OnlyPageLinks)
                    {
                        //Der Punkt kommt vor der letzten slash = Kategorielink
                        if (dotPosition < slashPosition)
                        {
                            continue;
                        }
                    }

                    if (!settings.AllowDownloads)
                    {
                        if (extension == ".exe" || extension == ".zip")
                        {
                            continue;
                        }
                    }

                    // Extensions die ignoriert werden können
                    if (extension == ".gif" || extension == ".jpg" || extension == ".bmp" || extension == ".tif")
                    {
                        continue;
                    }
                    if (settings.IgnoredExtensions.IndexOf(extension) > -1)
                    {
                        continue;
                    }

                    string tempFile = Path.GetTempFileName();
                    WebResponse response;
                    int size = DownloadFile(url, tempFile, out response);

                    if (size > 0)
                    {
                        // Datei ist vorhanden
                        string localFile = "";
                        // SaveDocument returns 2 for a new file, 1 for a replaced file, 0 when the
                        // stored copy is kept, and -1 when the file could not be placed. Only 1
                        // and 2 are counted.
                        int state = SaveDocument(url, settings, tempFile, headers, out localFile, true, response);
                        string content = "";
                        if (state > -1)
                        {
                            content = ServerUtilities.ReadFileAsUtf8(localFile);
                        }

                        if (state == 1)
                        {
                            changed++;
                        }
                        if (state == 2)
                        {
                            added++;
                        }

                        // Pages with state 0 are still parsed, from the stored copy at localFile.
                        // So links of unchanged pages are followed too, unless NoRecursion limits
                        // the crawl to links found on the start page.
                        if (state > -1 && !settings.NoRecursion)
                        {
                            ParseLinks(content, settings, originalUrl, response);
                        }
                    }
                    else
                    {
                        //Ab ins Nirvana
                        if (File.Exists(tempFile))
                        {
                            File.Delete(tempFile);
                        }
                    }

                    Application.DoEvents();
                }
            }

            progressLabel.Text = LinkList.Count.ToString() + " / " + LinkList.Count.ToString();
            progressLabel.Refresh();

            timer.Stop();
            UrlTextBox.Text = "Download complete. " + timer.ElapsedSeconds.ToString() + " seconds needed";
            UrlTextBox.Refresh();
        }

        public string BuildLocalFileName(string url, string location, WebResponse response)
        {
            if (location == null)
            {
                location = url;
            }
            if (location == "")
            {
                location = url;
            }

            if (url.IndexOf("61") > -1)
            {
                Console.WriteLine("ss");
            }

            string path = location;
            path = response.ResponseUri.AbsoluteUri;
            string info = "";
            // The query is set aside so the extension is found in the path. It is added back later
            // with '?' and '&' turned into dots, so pages that differ only in their parameters get
            // separate files.
            int queryPosition = path.IndexOf("?");
            if (queryPosition > -1)
            {
                info = path.Substring(queryPosition);
                path = path.Substring(0, queryPosition);
            }

            location = path;
            if (response.ResponseUri.LocalPath.EndsWith("/"))
            {
                location = location + "Default.htm";
            }
            if (response.ResponseUri.LocalPath == "/")
            {
                location = location + "Default.htm";
            }

            string file = location;
            string[] parts = file.Split('/');
            if (parts[parts.Length - 1].IndexOf(".") < 0)
            {
                location = location + ".htm";
            }

            path = location;
            int dotPosition = path.LastIndexOf(".");
            string extension = path.Substring(dotPosition);
            path = path.Substring(0, dotPosition);
            extension = extension.ToLower();

            string key = extension;
            // Dynamic page extensions are mapped to ".htm" so the mirror holds HTML-named files.
            // Extensions not listed, such as ".pdf", are kept as they are.
            switch (key)
            {
                case ".htm":
                case ".html":
                    break;
                case ".asp":
                case ".php3":
                case ".php4":
                case ".phtml":
                case ".pl":
                case ".shtml":
                case ".jsp":
                case ".php":
                case ".aspx":
                case ".cgi":
					extension = ".htm";
                    break;
            }


            info = info.Replace("?", ".");
            info = info.Replace("&", ".");
            location = path + info + extension;


            return location;
        }

        /// <summary>
        /// Writes a key=value metadata file named "&lt;stamp&gt;&lt;name&gt;.ipi" next to the saved
        /// document. It uploads the document (or a stripped copy) under the name
        /// "&lt;stamp&gt;&lt;name&gt;", then uploads the .ipi and deletes it locally. The stamp is
        /// the file's UTC write time as 14 digits, which SaveDocument sets from the page's date, so
        /// each version of a page is uploaded under its own name.
        /// </summary>
        public bool WriteImportFile(SiteSettings settings, string fileName, string url, ServerConnection server)
        {

            string file = fileName;
            FileInfo info = new FileInfo(file);
            string stamp = info.LastWriteTimeUtc.ToString("yyyyMMddHHmmss");
            DateTime created = info.CreationTimeUtc;
            DateTime lastWrite = info.LastWriteTime;
            DateTime lastWriteUtc = info.LastWriteTimeUtc;

            string extension = info.Extension;
            // Spaces in the file name become underscores in both the upload name and the .ipi
            // name.
            string name = info.Name.Replace(' ', '_');
            string directory = info.DirectoryName;
            string importFile = directory + "\\" + stamp + name + ".ipi";
            string importName = stamp + name;

            StreamWriter writer = new StreamWriter(importFile);

            writer.WriteLine("ImportedFrom=" + SystemInformation.ComputerName + ";");
            writer.WriteLine("Type=Office;");
            writer.WriteLine("Modus=Import;");
            writer.WriteLine("Created=" + created.ToString() + ";");
            writer.WriteLine("LastWrite=" + lastWrite.ToString() + ";");
            writer.WriteLine("LastWriteUTC=" + lastWriteUtc.ToString() + ";");
            writer.WriteLine("Directory=" + directory + ";");
            writer.WriteLine("FileName=" + name + ";");
            writer.WriteLine("Extension=" + extension + ";");
            writer.WriteLine("URL=" + url + ";");
            if (settings.Archive)
                writer.WriteLine("Archiv=true;");
            else
                writer.WriteLine("Archiv=false;");
            if (settings.Versions)
                writer.WriteLine("Versions=true;");
            else
                writer.WriteLine("Versions=false;");


            writer.Close();

            // With StripLinks, anchor elements, comments and script blocks are removed from a temp
            // copy and that copy is uploaded. The mirrored file on disk stays unchanged, so later
            // comparisons use the full page.
            if (settings.StripLinks)
            {
                string content = ServerUtilities.ReadFileAsUtf8(file);
                content = HtmlConverter.RemoveBlock(content, "<a ", "</a>");
                content = HtmlConverter.RemoveBlock(content, "<!-- ", "-->");
                content = HtmlConverter.RemoveBlock(content, "<script ", "</script>");

                string tempFile = Path.GetTempFileName();
                StreamWriter tempWriter = new StreamWriter(tempFile, true);
                tempWriter.Write(content);
                tempWriter.Close();
                server.UploadFileForImport(tempFile, false, false, importName);
                File.Delete(tempFile);
            }
            else
                server.UploadFileForImport(file, false, false, importName);

            // Both server-side names are recorded in FileList with a "ServerImport:" prefix so
            // they can be told apart from local mirror paths.
            FileList.Add("ServerImport:" + importName);
            FileList.Add("ServerImport:" + importName + ".ipi");

            // The document is uploaded before its .ipi file.
            server.UploadFileForImport(importFile, false, false);
            File.Delete(importFile);
            return true;
        }

        /// <summary>
        /// Moves a downloaded temp file into the mirror when the page is new or changed, and
        /// deletes it otherwise. For each stored page it calls WriteImportFile and appends to
        /// NewSites or ChangedSites. The headers parameter is not read. See DownloadLinks for the
        /// meaning of the return codes.
        /// </summary>
        public int SaveDocument(string url, SiteSettings settings, string tempFile, NameValueCollection headers, out string localFile, bool force, WebResponse response)
        {
            int result = -2;
            DateTime modified = DateTime.Now;
            localFile = "";
            // Only a real Last-Modified header allows the cheap date comparison below. If the date
            // had to come from Expires, Date or the local clock, the page is compared by content
            // instead.
            bool hasLastModified = true;
            string dateText = response.Headers.Get("Last-Modified");
            if (dateText == null)
            {
                hasLastModified = false;
                dateText = response.Headers.Get("Expires");
            }
            if (dateText == null)
            {
                dateText = response.Headers.Get("Date");
            }
			
			if (dateText == null)
			{
				dateText = DateTime.Now.ToString();
			}
			
            try
            {
                // An unparseable date string falls back to the current local time rather than
                // failing the save.
                modified = Convert.ToDateTime(dateText);
            }
            catch
            {
                dateText = DateTime.Now.ToString();
                modified = Convert.ToDateTime(dateText);
            }
			

            string location = response.Headers.Get("Content-Location");
            location = BuildLocalFileName(url, location, response);

            string target = location;
            string path;

            string fileName = null;
            path = BuildLocalPath(target, out fileName, settings, response);
            Application.DoEvents();
            localFile = path;
            // BuildLocalPath returns an empty string when the path would leave the mirror root or
            // cannot be built. Such pages, like those whose temp file is gone, return -1 and are
            // neither stored nor parsed.
            if (!File.Exists(tempFile) || localFile.Length < 2)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
                result = -1;
                return result;
            }

            if (!File.Exists(path))
            {
                try
                {
                    // A page seen for the first time is moved into place, and its file times are
                    // set to the page's date. WriteImportFile and later Last-Modified comparisons
                    // rely on that date.
                    File.Move(tempFile, path);
                    FileList.Add(path);
                    File.SetCreationTime(path, modified);
                    File.SetLastWriteTime(path, modified);

                    WriteImportFile(settings, path, url, Server);
                    NewSites = NewSites + url + "  new\n";
                    result = 2;
                }
                catch
                {
                    result = -1;
                }
                return result;
            }
            if (hasLastModified)
            {
                FileInfo existing = new FileInfo(path);
                // With Last-Modified, the page counts as changed only if its date is later than
                // the stored file's write time, which an earlier save set to the previous
                // Last-Modified. An equal or older date keeps the stored copy.
                if (modified > existing.LastWriteTime)
                {
                    try
                    {
                        File.Delete(path);
                        File.Move(tempFile, path);
                        FileList.Add(path);
                        File.SetCreationTime(path, modified);
                        File.SetLastWriteTime(path, modified);
                        WriteImportFile(settings, path, url, Server);
                        ChangedSites = ChangedSites + url + " changed\n";
                        result = 1;
                    }
                    catch
                    {
                        result = -1;
                    }
                    return result;
                }
                else
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                }
            }
            else
            {
                // Without Last-Modified, old and new content are compared with HTML comment blocks
                // removed. Differences only inside <!-- --> therefore do not count as a change.
                string newContent = ServerUtilities.ReadFileAsUtf8(tempFile);
                newContent = HtmlConverter.RemoveBlock(newContent, "<!--", "-->");

                string oldContent = ServerUtilities.ReadFileAsUtf8(path);
                oldContent = HtmlConverter.RemoveBlock(oldContent, "<!--", "-->");


                int comparison = newContent.CompareTo(oldContent);
                if (comparison != 0)
                {
                    try
                    {
                        File.Delete(path);
                        File.Move(tempFile, path);
                        FileList.Add(path);
                        File.SetCreationTime(path, modified);
                        File.SetLastWriteTime(path, modified);
                        WriteImportFile(settings, path, url, Server);
                        ChangedSites = ChangedSites + url + " changed\n";
                        result = 1;
                    }
                    catch
                    {
                        result = -1;
                    }
                    return result;
                }
                else
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                }
            }
            return 0;
        }

        public string BuildLocalPath(string url, out string fileName, SiteSettings settings, WebResponse response)
        {
            string path = "";

            string root = DalbeLia.SearchServer.Settings.DataFolder + SubFolder;
            if (!Directory.Exists(root))
            {
                Directory.CreateDirectory(root);
            }

            path = root;
            // The scheme prefix is removed by fixed length, assuming it sits at the start of the
            // string.
            if (url.IndexOf("http://") > -1)
            {
                url = url.Substring(7);
            }
            if (url.IndexOf("https://") > -1)
            {
                url = url.Substring(8);
            }

            string remaining = url;
            string[] parts = remaining.Split('/');
            try
            {
                int index;
                for (index = 0; index < parts.Length - 1; index++)
                {
                    path = path + "\\" + parts[index];
                    // Every intermediate folder is checked against the root before it is created,
                    // so segments such as ".." that would climb out of the mirror make the whole
                    // path empty.
                    if (!IsInsideFolder(root, path))
                    {
                        fileName = "";
                        return "";
                    }
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                fileName = parts[parts.Length - 1];
            }
            catch
            {
                fileName = "";
                string empty = "";
                return empty;
            }
            // A file name longer than 250 characters is cut to its first 150 plus its last 50
            // characters (200 in total), which keeps the end where the extension is.
            if (fileName.Length > 250)
            {
                fileName = fileName.Substring(0, 150) + fileName.Substring(fileName.Length - 50);
            }
            // Colons are removed from the file name only, for example from folded query values.
            path = path + "\\" + fileName.Replace(":", "");

            // A full path over 250 characters is cut to its first 220 plus its last 10 characters
            // (230 in total), again keeping the extension. The result is checked against the root
            // once more after this cut.
            if (path.Length > 250)
            {
                path = path.Substring(0, 220) + path.Substring(path.Length - 10);
            }
            if (!IsInsideFolder(root, path))
            {
                fileName = "";
                return "";
            }
            return path;
        }

        /// <summary>
        /// Compares fully resolved paths, so ".." segments are applied before the check. The base
        /// gets exactly one trailing separator, so "C:\data2\x" does not count as inside "C:\data".
        /// Any path that GetFullPath rejects is treated as outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Requests the URL with the shared cookie container and copies the body into fileName in 1
        /// KB chunks until the stream ends or 4,000,000 bytes are reached. It returns the byte
        /// count. Any exception is caught and logged to the console, for example a WebException
        /// thrown by GetResponse for an error status. In that case response stays null and the
        /// result is 0, so callers must check the size before using response.
        /// </summary>
        private int DownloadFile(string url, string fileName, out WebResponse response)
        {
            int total = 0;
            int maxSize = 4000000;
            Stream input = null;
            Stream output = null;

            HttpWebResponse httpResponse = null;
            response = null;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.CookieContainer = Cookies;
                if (request != null)
                {
                    httpResponse = (HttpWebResponse)request.GetResponse();
                    // Bei MS tootet Content-Length noch manchmal
                    try
                    {
                        // The result of this conversion is not kept, and a missing or malformed
                        // Content-Length does not affect the download.
                        Convert.ToInt32(httpResponse.Headers.Get("Content-Length"));
                    }
                    catch
                    {
                    }
                    Cookies = request.CookieContainer;
                    if (httpResponse != null)
                    {
                        input = httpResponse.GetResponseStream();
                        output = File.Create(fileName);
                        byte[] buffer = new byte[1024];
                        int read;

                        do
                        {
                            read = input.Read(buffer, 0, buffer.Length);
                            output.Write(buffer, 0, read);
                            total = total + read;
                        } while (read > 0 && total < maxSize);
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // response is assigned in finally so the caller gets whatever response was
                // obtained, even when reading the body failed partway.
                response = httpResponse;

                // A body that went over the cap has its file deleted and reports 0 bytes, which
                // callers treat the same as a failed download.
                if (total > maxSize)
                {
                    Console.WriteLine("Breche ab, kommt zuviel!");
                    if (input != null)
                    {
                        input.Close();
                    }
                    if (output != null)
                    {
                        output.Close();
                    }
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    total = 0;
                }
                else
                {
                    if (input != null)
                    {
                        input.Close();
                    }
                    if (output != null)
                    {
                        output.Close();
                    }
                }

            }

            return total;
        }
    }
}
