/*
 * Runs one web search for a dialog and turns the result pages into entries kept in shared static
 * collections of SearchForm. Search either passes the query URL to a browser process and stops, or
 * downloads result pages with WebClient, splits each page into per-result chunks at "<li>" tags,
 * and strips HTML to get a title, link, document type and summary for each result. Each result
 * becomes a SearchForm.AttachmentRecord, registered under locks in SearchForm.AllResults and
 * SearchForm.ResultLookup, and each new document type is added to SearchForm.ErrorMessages and
 * SearchForm.ScannedPaths. Pages are followed through their next-page link until ResultLimit
 * entries exist or no link is left, and the given checkbox shows progress and the final count.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Net;

namespace BrameRia.RedDog.SearchDlg
{
    /// <summary>
    /// Holds the settings for a single search run. The constructor fills them, Search reads them
    /// and sets HasMoreResults, and Search also rewrites SearchText in place.
    /// </summary>
    public class SearchEngineRunner
    {
        #region Member Variables
        /// <summary>
        /// Output of Search: true when it stopped after storing results that may continue (limit
        /// reached, a later page was empty, a failure after some results, or a normal end), and
        /// false when the browser was opened or nothing was found on the first page.
        /// </summary>
        public bool HasMoreResults = false;
        /// <summary>
        /// Status display: Search tints it while running, then restores its colour and writes the
        /// site label and result count into its Text.
        /// </summary>
        public System.Windows.Forms.CheckBox engineCheckBox;
        /// <summary>
        /// Compared case-insensitively with "de" and "com" to choose the search endpoints; any
        /// other value keeps the defaults set in Search.
        /// </summary>
        public string Market = "";
        public bool OpenInBrowser = false;
        /// <summary>
        /// Maximum number of entries Search creates. With the default -1, or any value below 1, the
        /// download loop never runs.
        /// </summary>
        public int ResultLimit = -1;
        /// <summary>
        /// Query text; Search replaces its spaces with '+' in place before use.
        /// </summary>
        public string SearchText = "";
        public string SearchKind = "";
        public string placeholderText = "";
        #endregion

        /// <summary>
        /// Static, so every runner shares it: each constructor call overwrites it for all
        /// instances, and it controls every message box Search may show.
        /// </summary>
        public static bool ShowErrorMessages = false;

        #region Initialisation
        /// <summary>
        /// Copies the arguments into fields: engine to Market, browser flag to OpenInBrowser,
        /// counter to ResultLimit, text to SearchText, _Art to SearchKind, checkbox to
        /// engineCheckBox.
        /// </summary>
        public SearchEngineRunner(string _SearchMaschine, bool _ShowInBrowser, int _Counter, string _SearchString, string _Art, System.Windows.Forms.CheckBox _MyCheckbox, bool _ShowError)
        {
            ShowErrorMessages = _ShowError;
            Market = _SearchMaschine;
            OpenInBrowser = _ShowInBrowser;
            ResultLimit = _Counter;
            SearchText = _SearchString;
            SearchKind = _Art;
            engineCheckBox = _MyCheckbox;
        }
        #endregion

        #region Method: Search
        public void Search()
        {
            // Remember the checkbox colour so every exit path can restore it; the Yellow default
            // is overwritten at once.
            System.Drawing.Color _Old = System.Drawing.Color.Yellow;
            _Old = engineCheckBox.BackColor;
            engineCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            // Refresh repaints immediately, so the highlight shows while the blocking downloads
            // below run on this thread.
            engineCheckBox.Refresh();

            // A query "foo bar" becomes "foo+bar", which is how the request URLs carry spaces.
            SearchText = SearchText.Replace(" ", "+");

            bool _continue = true;
            string _NextPage = "";
            int _Counter = 0;
            string _DocumentType = "";
            string _Teaser = "";
            string _Title = "";
            // Defaults used when Market matches neither case below. _Weitere is the link text that
            // marks the next-page anchor.
            string _strSearchURL = "http://search.microsoft.com/search/results.aspx";
            string _strBrowserSearchURL = "http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";
            string _strHost = "http://search.microsoft.com/search/";
            string _Database = "www.microsoft.com";
            string _Firma = "Yahoo.de";
            string _Weitere = "Next</a>";
            if (this.Market.ToLower() == "de")
            {
                _strSearchURL = "http://de.search.yahoo.com/search";
                _Database = "www.yahoo.de";
                _strBrowserSearchURL = "http://de.search.yahoo.com/search?meta=v1%3D&ei=ISO-8859-1&fr=fp-tab-web-t&cop=mss&tab=";
                _strHost = "http://de.search.yahoo.com/search";
                _Weitere = "Weitere</a>";
                _Firma = "Yahoo.de";
            }
            if (this.Market.ToLower() == "com")
            {
                _strSearchURL = "http://search.yahoo.com/search";
                _Database = "www.yahoo.com";
                _strBrowserSearchURL = "http://search.yahoo.com/search?ei=UTF-8&fr=FP-tab-web-t&cop=mss&tab=";
                _strHost = "http://search.yahoo.com/search/";
                _Weitere = "Next</a>";
                _Firma = "Yahoo.com";
            }
            // Only the browser URL encodes double quotes as %22; the download path passes
            // SearchText through the query collection instead.
            string _fullSearch = _strBrowserSearchURL + "&p=" + SearchText.Replace("\"", "%22");

            // Browser mode downloads nothing: it starts the process, reports no further results,
            // and shows the site label without a count.
            if (this.OpenInBrowser)
            {
                System.Diagnostics.Process.Start("iexplore.exe", _fullSearch);
                this.HasMoreResults = false;
                engineCheckBox.BackColor = _Old;
                engineCheckBox.Text = _Firma;
                engineCheckBox.Refresh();
                return;
            }

            // Created once, outside the loop, because the query parameters are only used for the
            // first request; later pages use the scraped next-page path.
            System.Collections.Specialized.NameValueCollection nvcQuery = new System.Collections.Specialized.NameValueCollection();

            string _AntwortString = "";

            try
            {
                // Each pass downloads one page. _continue is cleared after the download and set
                // again only when a next-page link is found, so the loop ends on the first page
                // without one.
                while (_Counter < this.ResultLimit && _continue != false)
                {
                    WebClient webClient = new WebClient();
                    byte[] responseArray;

                    // An empty _NextPage occurs only on the first pass, because every later pass
                    // needs _continue, which is set together with _NextPage.
                    if (_NextPage.Length < 1)
                    {
                        nvcQuery.Add("fr", "fp-tab-web-t");
                        nvcQuery.Add("ei", "ISO-8859-1");
                        nvcQuery.Add("meta", "v1%3D");
                        nvcQuery.Add("cop", "mss");
                        nvcQuery.Add("tab", "");
                        nvcQuery.Add("p", this.SearchText);
                        webClient.QueryString = nvcQuery;
                        responseArray = webClient.DownloadData(_strSearchURL);
                    }
                    else
                    {
                        // Decode escaped colons (in both letter cases) and XML entities such as
                        // &amp; in the scraped link before appending it to _strHost.
                        _NextPage = _NextPage.Replace("%3a", ":");
                        _NextPage = _NextPage.Replace("%3A", ":");
                        _NextPage = XmlText.UnescapeXml(_NextPage);
                        responseArray = webClient.DownloadData(_strHost + _NextPage);
                    }

                    _AntwortString = System.Text.Encoding.UTF8.GetString(responseArray);
                    // Unless this page yields a next-page link, this is the last pass.
                    _continue = false;
                    _NextPage = "";

                    ArrayList _Lines = new ArrayList();
                    string _TempLine = "";
                    // Results are taken only from the text after the first occurrence of this
                    // marker; a page without it counts as having no results.
                    string _Start = "<div class=yschabstr>";
                    int _Position = _AntwortString.IndexOf(_Start);
                    if (_Position < 0)
                    {
                        // On a later page, with results already stored, a missing marker ends the
                        // run as a partial success. On the first page it means nothing was found.
                        if (_Counter > 0)
                        {
                            this.HasMoreResults = true;
                            engineCheckBox.BackColor = _Old;
                            engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
                            engineCheckBox.Refresh();
                            return;
                        }
                        engineCheckBox.BackColor = _Old;
                        engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
                        engineCheckBox.Refresh();
                        if (ShowErrorMessages)
                        {
                            System.Windows.Forms.MessageBox.Show("Database: " + _Database + "\nNo Results\n");
                        }
                        this.HasMoreResults = false;
                        return;
                    }
                    _AntwortString = _AntwortString.Substring(_Position);

                    string _listItemStart = "<li>";
                    int _Find = _AntwortString.IndexOf(_listItemStart);
                    _Position = 0;

                    // Split the rest of the page at each "<li>": each pass stores the text before
                    // the tag, then drops that text and the tag. E.g. "<div..>X<li>A<li>B" gives
                    // "<div..>X", "A", "B".
                    while (_Find > -1)
                    {
                        _Lines.Add(_AntwortString.Substring(_Position, _Find));
                        _AntwortString = _AntwortString.Substring(_Find + _listItemStart.Length);
                        _Find = _AntwortString.IndexOf(_listItemStart);
                    }
                    _Lines.Add(_AntwortString);
                    // Dropping index 0 leaves only the result chunks ("A", "B" above). With no
                    // "<li>" at all the list ends empty, no item is read, and the _Lines lookup
                    // after the loop throws into the outer catch.
                    _Lines.RemoveAt(0);

                    int _Where = -1;
                    // Each iteration parses one result chunk. Exceptions are caught per item, so a
                    // failing item is skipped without raising _Counter.
                    for (int i = 0; i < _Lines.Count; i++)
                    {
                        try
                        {
                            _TempLine = (string)_Lines[i];
                            // Only the last chunk carries the rest of the page, so its copy is cut
                            // just after the first "</li>" (5 characters); _Lines itself is
                            // untouched and is read again for the next-page link.
                            if (i == _Lines.Count - 1)
                            {
                                int _last = _TempLine.IndexOf("</li>");
                                _TempLine = _TempLine.Substring(0, _last + 5);
                            }

                            _Position = _TempLine.IndexOf("</a>");
                            _Title = _TempLine.Substring(0, _Position + 4);
                            _Teaser = DalbeLia.Importer.HtmlCleaner.ExtractLink(_Title);
                            int _Pos = _Teaser.IndexOf("/*-");
                            _Teaser = _Teaser.Substring(_Pos + 3);

                            // Strip anchor, span and bold tags and newlines from the title, then
                            // decode XML entities.
                            _Title = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Title, "<a ", ">");
                            _Title = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Title, "</a", ">");
                            _Title = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Title, "<span", ">");
                            _Title = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Title, "</span", ">");
                            _Title = _Title.Replace("<b>", "");
                            _Title = _Title.Replace("</b>", "");
                            _Title = _Title.Replace("\n", "");
                            _Title = XmlText.UnescapeXml(_Title);

                            // Skip past the title's "</a>", the next "</a>" and an optional " - <a
                            // …>…</a>" link, so _TempLine starts at the rest of the result block.
                            _TempLine = _TempLine.Substring(_Position + 4);
                            _Position = _TempLine.IndexOf("</a>");
                            _TempLine = _TempLine.Substring(_Position + 4);
                            if (_TempLine.StartsWith("\n"))
                            {
                                _TempLine = _TempLine.Substring(1);
                            }
                            if (_TempLine.StartsWith(" - <a"))
                            {
                                _Position = _TempLine.IndexOf("</a>");
                                _TempLine = _TempLine.Substring(_Position + 4);
                                if (_TempLine.StartsWith("\n"))
                                {
                                    _TempLine = _TempLine.Substring(1);
                                }
                            }

                            // Drop one leading line break in any of its three spellings; the
                            // checks run one after another.
                            if (_TempLine.StartsWith("<br>"))
                            {
                                _TempLine = _TempLine.Substring(4);
                            }
                            if (_TempLine.StartsWith("<br/>"))
                            {
                                _TempLine = _TempLine.Substring(5);
                            }
                            if (_TempLine.StartsWith("<br />"))
                            {
                                _TempLine = _TempLine.Substring(6);
                            }

                            // A leading <font> block carries the document type. E.g. "<font
                            // ...><b>PDF</b>/Adobe</font>" is stripped of tags and parentheses to
                            // "PDF/Adobe", cut at "/" to "PDF", trimmed, and mapped by the
                            // lower-cased switch to "Pdf".
                            if (_TempLine.StartsWith("<font "))
                            {
                                _Find = _TempLine.IndexOf("</font>");
                                _DocumentType = _TempLine.Substring(0, _Find + 7);
                                _TempLine = _TempLine.Substring(_Find + 7);
                                _DocumentType = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_DocumentType, "<span", ">");
                                _DocumentType = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_DocumentType, "</span", ">");
                                _DocumentType = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_DocumentType, "</font", ">");
                                _DocumentType = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_DocumentType, "<font", ">");
                                _DocumentType = _DocumentType.Replace("<b>", "");
                                _DocumentType = _DocumentType.Replace("</b>", "");
                                _DocumentType = _DocumentType.Replace("(", "");
                                _DocumentType = _DocumentType.Replace(")", "");
                                int _pos = _DocumentType.IndexOf("/");
                                if (_pos > -1)
                                {
                                    _DocumentType = _DocumentType.Substring(0, _pos);
                                }
                                _DocumentType = _DocumentType.Trim();

                                switch ((_DocumentType.ToLower()))
                                {
                                    case "pdf":
                                        _DocumentType = "Pdf";
                                        break;
                                    case "microsoft word":
                                        _DocumentType = "Word";
                                        break;
                                    case "doc":
                                        _DocumentType = "Word";
                                        break;
                                    case "ppt":
                                        _DocumentType = "PPT";
                                        break;
                                    case "microsoft powerpoint":
                                        _DocumentType = "PPT";
                                        break;
                                    case "excel":
                                        _DocumentType = "Excel";
                                        break;
                                    case "xls":
                                        _DocumentType = "Excel";
                                        break;
                                    // Any label not listed, including an empty one, is stored as
                                    // "Html".
                                    default:
                                        if (ShowErrorMessages)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Unbekannter Dateityp:" + _DocumentType + " Treffer: " + _Counter.ToString(), _Database);
                                        }
                                        _DocumentType = "Html";
                                        break;
                                }
                            }
                            else
                            {
                                // Results without a <font> block are treated as Html.
                                _DocumentType = "Html";
                            }

                            // Find the type's index in SearchForm.ErrorMessages, adding it first
                            // if it is new. A new type is appended to ErrorMessages and a matching
                            // ResultNode to ScannedPaths together, with both locks taken in this
                            // order. _Where becomes the entry's StructureId.
                            lock (SearchForm.ErrorMessages)
                            {
                                lock (SearchForm.ScannedPaths)
                                {
                                    _Where = SearchForm.ErrorMessages.IndexOf(_DocumentType);
                                    if (_Where < 0)
                                    {
                                        SearchResultLoader.ResultNode _cda = new SearchResultLoader.ResultNode(_DocumentType);
                                        SearchForm.ErrorMessages.Add(_DocumentType);
                                        SearchForm.ScannedPaths.Add(_cda);
                                        _Where = SearchForm.ErrorMessages.IndexOf(_DocumentType);
                                    }
                                }
                            }

                            // What remains is the result's summary text.
                            _TempLine = _TempLine.Trim();
                            if (_TempLine.StartsWith("<br/>"))
                            {
                                _TempLine = _TempLine.Substring(5);
                            }

                            // Source newlines are removed first, so only the converted <br>
                            // variants split the summary into lines below.
                            _TempLine = _TempLine.Replace("\n", "");
                            _TempLine = _TempLine.Replace("<br>", "\n");
                            _TempLine = _TempLine.Replace("<br/>", "\n");
                            _TempLine = _TempLine.Replace("<br />", "\n");
                            if (_TempLine.StartsWith("\n"))
                            {
                                _TempLine = _TempLine.Substring(1);
                            }
                            // Anchors are removed together with their content; the other listed
                            // tags lose only the tag itself.
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<a ", "</a>");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<span ", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "</span", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<font", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<div", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "</div", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<wbr", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "<nobr", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "</nobr", ">");
                            _TempLine = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_TempLine, "</font", ">");
                            _TempLine = _TempLine.Replace("<b>", "");
                            _TempLine = _TempLine.Replace("</b>", "");
                            _TempLine = _TempLine.Replace("<i>", "");
                            _TempLine = _TempLine.Replace("</i>", "");
                            _TempLine = _TempLine.Replace("<u>", "");
                            _TempLine = _TempLine.Replace("</u>", "");
                            _TempLine = XmlText.UnescapeXml(_TempLine);

                            // Split always returns at least one element, so Subject gets the title
                            // plus at most the first two summary lines.
                            string[] SubLines = _TempLine.Split('\n');
                            SearchForm.AttachmentRecord _Entry = new SearchForm.AttachmentRecord(i, 1, 0);
                            // Later results get lower values: the first stored result gets 100000,
                            // and the fourth (_Counter 3) gets 99910. _Counter runs across all
                            // pages, so the order continues from page to page.
                            _Entry.Timestamp = 100000 - (_Counter * 30);
                            _Entry.IsSelected = true;
                            _Entry.StructureId = _Where;
                            _Entry.Tag = _DocumentType;
                            _Entry.IsExpanded = true;
                            _Entry.Comment = _Teaser;
                            _Entry.Sender = _Database;
                            // Count comes from AppState.PriorityList.FindOwner, given the site and
                            // the result link.
                            _Entry.Count = AppState.PriorityList.FindOwner("", _Entry.Sender, 0, _Entry.Comment, true);
                            if (SubLines.Length > 2)
                            {
                                _Entry.Subject = _Title + "\n" + SubLines[0] + "\n" + SubLines[1];
                            }
                            else if (SubLines.Length == 2)
                            {
                                _Entry.Subject = _Title + "\n" + SubLines[0] + "\n" + SubLines[1];
                            }
                            else if (SubLines.Length == 1)
                            {
                                _Entry.Subject = _Title + "\n" + SubLines[0];
                            }
                            else
                            {
                                _Entry.Subject = _Title;
                            }
                            _Entry.ParentIndex = AppState.PendingItems.Count;
                            _Entry.Location = "yahoo";
                            _Entry.Name = _Teaser;
                            // The subject is escaped before it is wrapped in <Teaser>, so
                            // characters such as & or < in the summary cannot break parsing of
                            // InnerXml.
                            XmlDocument _Doc = new XmlDocument();
                            _Doc.InnerXml = "<Teaser>" + XmlText.EscapeXml(_Entry.Subject) + "</Teaser>";
                            _Entry.Document = _Doc;

                            // ResultCounter is read, used as the ResultLookup key, recorded in
                            // AllResults as "key:typeIndex:timestamp", and incremented while both
                            // locks are held, so concurrent runs of this method do not reuse a
                            // key.
                            lock (SearchForm.AllResults)
                            {
                                lock (SearchForm.ResultLookup)
                                {
                                    _Entry.WindowHandle = SearchForm.ResultCounter;
                                    SearchForm.AllResults.Add(SearchForm.ResultCounter.ToString() + ":" + _Where + ":" + _Entry.Timestamp.ToString());
                                    SearchForm.ResultLookup.Add(SearchForm.ResultCounter, _Entry);
                                    SearchForm.ResultCounter = SearchForm.ResultCounter + 1;
                                }
                            }

                            // Reached only when the whole item parsed, so _Counter counts stored
                            // results, not chunks.
                            _Counter++;
                        }
                        catch (Exception _Ex)
                        {
                            // _Zahl is the 1-based number of the result being parsed.
                            if (ShowErrorMessages)
                            {
                                int _Zahl = _Counter + 1;
                                System.Windows.Forms.MessageBox.Show("Error: " + _Database + "\nResult:" + _Zahl.ToString() + "\n" + _Ex.Message);
                            }
                        }
                        // Stop as soon as ResultLimit results are stored, even partway through a
                        // page, and report that more may exist.
                        if (_Counter == this.ResultLimit)
                        {
                            this.HasMoreResults = true;
                            engineCheckBox.BackColor = _Old;
                            engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
                            engineCheckBox.Refresh();
                            return;
                        }
                    }
                    // Look for the next-page link in the untrimmed last chunk: find the _Weitere
                    // text, cut after its closing "</a>", and take the last "<a " before it as the
                    // start of the link.
                    _TempLine = (string)_Lines[_Lines.Count - 1];
                    _Position = _TempLine.IndexOf(_Weitere);
                    if (_Position > -1)
                    {
                        int _End = _TempLine.IndexOf("</a>", _Position);
                        if (_End > -1)
                        {
                            _TempLine = _TempLine.Substring(0, _End + 4);
                            int _Start1 = _TempLine.LastIndexOf("<a ");
                            if (_Start1 > -1)
                            {
                                _NextPage = _TempLine.Substring(_Start1);
                                _NextPage = _Teaser = DalbeLia.Importer.HtmlCleaner.ExtractLink(_NextPage);
                                _Start1 = _NextPage.IndexOf("/*-");
                                _NextPage = _NextPage.Substring(_Start1 + 3);
                                _continue = true;
                            }
                        }
                    }
                }
            }
            catch (Exception _Ex)
            {
                // A failure outside the per-item handler, such as a failed download, ends the run.
                // Results already stored are kept and reported as partial.
                if (ShowErrorMessages)
                {
                    int _Zahl = _Counter + 1;
                    System.Windows.Forms.MessageBox.Show("Error: " + _Database + "\nResult:" + _Zahl.ToString() + "\n" + _Ex.Message);
                }
                if (_Counter > 0)
                {
                    this.HasMoreResults = true;
                    engineCheckBox.BackColor = _Old;
                    engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
                    engineCheckBox.Refresh();
                    return;
                }
                this.HasMoreResults = false;
                engineCheckBox.BackColor = _Old;
                engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
                engineCheckBox.Refresh();
                return;
            }

            // Reached when the loop ends without an earlier return, e.g. after a page with no
            // next-page link or when ResultLimit is below 1. HasMoreResults is set true in both
            // cases.
            this.HasMoreResults = true;
            engineCheckBox.BackColor = _Old;
            engineCheckBox.Text = _Firma + " (" + _Counter.ToString() + ")";
            engineCheckBox.Refresh();
        }
        #endregion

    }
}
