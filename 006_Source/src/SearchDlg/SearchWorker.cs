/*
 * Runs one web search against a configurable search service and turns each hit on the result pages
 * into a record in the static result collections of SearchForm. RunSearch picks the host and URLs
 * from SearchEngine. It then either opens the query in a browser or downloads result pages in a
 * loop, following the "next" link until MaxResults hits are stored. Each page is cut into list
 * items, and each item is cleaned of markup and given a file-type group. The item is then
 * registered under locks in the shared lists and dictionary. The caller's CheckBox shows progress
 * by colour and ends with the caption plus the stored hit count.
 */
using System;
using System.Collections ;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System .Globalization;
using System.Diagnostics;


namespace BrameRia.RedDog.SearchDlg
{
    /// <summary>
    /// Holds the settings of one search run; RunSearch reads them and reports its outcome through
    /// HasMoreResults and ResultCheckBox.
    /// </summary>
    public class SearchWorker
    {
        /// <summary>
        /// Static, so every constructor call overwrites it for all workers, and the last one
        /// constructed decides whether message boxes appear.
        /// </summary>
        public static bool ShowErrors = false;
        /// <summary>
        /// Status display owned by the caller: turned GreenYellow while RunSearch works, then its
        /// old colour is restored and its text is set to caption plus hit count on every exit path.
        /// </summary>
        public CheckBox ResultCheckBox;
        public string SearchEngine = "";
        public bool OpenInBrowser = false;
        /// <summary>
        /// Upper bound on stored hits; with a value of zero or less the download loop never runs
        /// and the run ends with a count of 0.
        /// </summary>
        public int MaxResults = -1;
        public string SearchText = "";
        public string Category = "";
        public string ExtraText = "";
        /// <summary>
        /// Set on exit: true when the limit was hit, when the result list vanished after some hits,
        /// or when the paging loop ended normally; false when nothing was found or a failure came
        /// before the first hit.
        /// </summary>
        public bool HasMoreResults = false;

        /// <summary>
        /// Only copies arguments into fields; ExtraText and HasMoreResults keep their defaults.
        /// </summary>
        public SearchWorker(string _SearchMaschine, bool _ShowInBrowser, int _Counter, string _SearchString, string _Art, CheckBox _MyCheckbox, bool _ShowError)
        {
           SearchWorker.ShowErrors = _ShowError;
            SearchEngine = _SearchMaschine;
            OpenInBrowser = _ShowInBrowser;
            MaxResults = _Counter;
            SearchText = _SearchString;
            Category = _Art;
            ResultCheckBox = _MyCheckbox;
        }
        /// <summary>
        /// Fetches and parses result pages synchronously, writing into the static SearchForm
        /// collections, and updates ResultCheckBox itself before returning.
        /// </summary>
        public void RunSearch()
        {
            Color _Color1 = Color.Yellow;

            // The original colour is kept so every return path can restore it after the
            // GreenYellow "busy" state.
            _Color1 = ResultCheckBox.BackColor;
            ResultCheckBox.BackColor = Color.GreenYellow;
            ResultCheckBox.Refresh();


            // Spaces become '+' so the text works as a form-encoded query value, e.g. "red dog"
            // becomes "red+dog".
            SearchText = SearchText.Replace(" ", "+");
            bool _while1 = true;
            string _NextString = "";
            int _ObjectCounter = 0;


            string _Typ = "";
            string _mAddress = "";
            string _mSuggestSearch = "";
            // These defaults stay in force for any SearchEngine value other than "de" or "com"
            // (case-insensitive).
            string _mBotUrl = "http://search.microsoft.com/search/results.aspx";
            string _mUrl = "http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";

            string _mHostname = "www.microsoft.com";
            string _mCaption = "Yahoo.com";
            string _mSearch = "Next</a>";
            if (SearchEngine.ToLower() == "de")
            {
                _mBotUrl = "http://de.search.yahoo.com/search/de";

                _mHostname = "www.yahoo.de";
                _mUrl = "http://de.search.yahoo.com/search/de?y=y&ei=ISO-8859-1&fr=fp-tab-web-t&cop=mss&tab=";
                _mSearch = "Weitere</a>";
                _mCaption = "Yahoo.de";
            }

            if (SearchEngine.ToLower() == "com")
            {
                _mBotUrl = "http://search.yahoo.com/search";

                _mHostname = "www.yahoo.com";

                _mUrl = "http://search.yahoo.com/search?ei=UTF-8&fr=FP-tab-web-t&cop=mss&tab=";
                _mSearch = "Next</a>";
                _mCaption = "Yahoo.com";
            }

            

            // The full query URL is only used for the browser path; the download path builds its
            // query from _p instead.
            _mUrl=_mUrl+"&p=" + SearchText;
            if (OpenInBrowser == true)
            {
                // Double quotes are percent-encoded so the URL stays a single command-line
                // argument for the started process.
                System.Diagnostics.Process.Start("iexplore.exe", _mUrl.Replace("\"", "%22"));
                HasMoreResults = false;
                ResultCheckBox.BackColor = _Color1;
                ResultCheckBox.Text = _mCaption;
                ResultCheckBox.Refresh();

                return;
            }
            

            // Query parameters for the first page; it is filled only while no next-page link is
            // known.
            NameValueCollection _p = new NameValueCollection();
            string _Result = "";

            try
            {
                // Each pass handles one result page; _while1 is set true again only when a
                // next-page link was found on the page just parsed.
                while (_ObjectCounter < MaxResults && _while1 == true)
                {
                    WebClient sc = new WebClient();
                    byte[] _ByteResult;

                    // An empty _NextString means the first page, which is requested from the base
                    // URL with the query string attached.
                    if (_NextString.Length < 1)
                    {
                        _p.Add("fr", "fp-tab-web-t");
                        _p.Add("ei", "ISO-8859-1");
                        _p.Add("y", "y");
                        _p.Add("cop", "mss");
                        _p.Add("tab", "");
                        _p.Add("p", SearchText);     
                        sc.QueryString = _p;
                        _ByteResult = sc.DownloadData(_mBotUrl);
                    }
                    else
                    {
                        // The next-page href comes from HTML, so encoded colons and XML entities
                        // such as "&amp;" are turned back into plain characters before it is used
                        // as a URL.
                        _NextString = _NextString.Replace("%3a", ":");
                        _NextString = _NextString.Replace("%3A", ":");
                        _NextString = XmlText.UnescapeXml(_NextString);

                   
                        _ByteResult = sc.DownloadData(_NextString);
                    }

                    // The response body is always decoded as UTF-8, whatever encoding the request
                    // asked for.
                    _Result = Encoding.UTF8.GetString(_ByteResult);

                    // Paging stops by default; only a next-page link found at the end of this page
                    // turns it back on.
                    _while1 = false;
                    _NextString = "";

                    ArrayList _Split = new ArrayList();
                    string _Line;
                    string _Pattern = "<ol start=";
                    int _Position = _Result.IndexOf(_Pattern);
                    // No "<ol start=" marker means the page has no result list.
                    if (_Position < 0)
                    {
                        // Hits from earlier pages count as a partial success, so HasMoreResults is
                        // true here, while an empty first page reports "no results".
                        if (_ObjectCounter > 0)
                        {
                            HasMoreResults = true;
                            ResultCheckBox.BackColor = _Color1;
                            ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
                            ResultCheckBox.Refresh();
                            return;
                        }
                        ResultCheckBox.BackColor = _Color1;
                        ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
                        ResultCheckBox.Refresh();
                        if (ShowErrors == true)
                        {
                            System.Windows.Forms.MessageBox.Show("Database: " + _mHostname + "\nNo Results\n");
                        }
                        HasMoreResults = false;
                        return;
                    }
                    _Result = _Result.Substring(_Position);
                    _Pattern = "<li>";
                    int _Pos1 = _Result.IndexOf(_Pattern);
                    _Position = 0;
                    // Cuts the text at each "<li>": "<ol start=1><li>A<li>B</ol>x" gives "<ol
                    // start=1>", "A" and "B</ol>x".
                    while (_Pos1 > -1)
                    {
                         _Split.Add(_Result.Substring(_Position, _Pos1));
                        _Result = _Result.Substring(_Pos1 + _Pattern.Length);
                        _Pos1 = _Result.IndexOf(_Pattern);
                    }
                    _Split.Add(_Result);
                    // Drops the part before the first "<li>", which holds only the list header.
                    _Split.RemoveAt(0);
                    // Index of this hit's type group in SearchForm.ErrorMessages, later stored as
                    // StructureId.
                    int _AnzahlDokumente = -1;
                    for (int i = 0; i < _Split.Count; i++)
                    {
                        try
                        {
                            _Line = (string)_Split[i];
                            
                            // Only the last chunk still carries the list end and the page tail, so
                            // it is cut at "</ol>"; the untruncated chunk stays in _Split for the
                            // next-page search after the loop.
                            if (i == _Split.Count - 1)
                            {
                                int _ENDOL = _Line.IndexOf("</ol>");
                                _Line = _Line.Substring(0, _ENDOL);

                            }

                            _Pos1 = _Line.IndexOf("</a>");
                            _mAddress = _Line.Substring(0, _Pos1 + 4);
                            _mSuggestSearch = DalbeLia.Importer.HtmlCleaner.ExtractLink(_mAddress);
                            int _Pos2 = _mSuggestSearch.IndexOf("/*-");
                            _mSuggestSearch = _mSuggestSearch.Substring(_Pos2 + 3);

                            // Strips the anchor, span and bold tags so _mAddress ends up as the
                            // plain title text.
                            _mAddress = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_mAddress, "<a ", ">");
                            _mAddress = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_mAddress, "</a", ">");
                            _mAddress = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_mAddress, "<span", ">");
                            _mAddress = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_mAddress, "</span", ">");
                            _mAddress = _mAddress.Replace("<b>", "");
                            _mAddress = _mAddress.Replace("<div>", "");
                            _mAddress = _mAddress.Replace("</b>", "");
                            _mAddress = _mAddress.Replace("\n", "");
                            _mAddress = XmlText.UnescapeXml(_mAddress); 
 
                           // Continues after the title anchor, where an optional type label in
                           // parentheses may follow.
                           _Line = _Line.Substring(_Pos1 + 4);
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<div", ">");



                            // A label such as " (<b>PDF</b>/Adobe Acrobat)" has its tags and
                            // parentheses removed, is cut at "/" and trimmed, which leaves "PDF",
                            // mapped to "Pdf" below.
                            if (_Line.StartsWith(" (") == true)
                            {


                                _Pattern = ")";
                                _Pos1 = _Line.IndexOf(_Pattern);
                                _Typ = _Line.Substring(0, _Pos1);
                                _Line = _Line.Substring(_Pos1 + 1);
                                _Typ = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Typ, "<span", ">");
                                _Typ = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Typ, "</span", ">");
                                _Typ = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Typ, "</font", ">");
                                _Typ = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Typ, "<font", ">");
                                _Typ = _Typ.Replace("<b>", "");
                                _Typ = _Typ.Replace("</b>", "");
                                _Typ = _Typ.Replace("(", "");
                                _Typ = _Typ.Replace(")", "");
                                int _Pos3 = _Typ.IndexOf("/");
                                if (_Pos3 > -1)
                                {
                                    _Typ = _Typ.Substring(0, _Pos3);
                                }
                                _Typ = _Typ.Trim();

                                // Known labels are folded into one name per format, e.g. "doc" and
                                // "microsoft word" both become "Word"; anything else falls back to
                                // "Html".
                                switch (_Typ.ToLower())
                                {
                                    case "pdf": { _Typ = "Pdf"; } break;
                                    case "microsoft word": { _Typ = "Word"; } break;
                                    case "doc": { _Typ = "Word"; } break;
                                    case "ppt": { _Typ = "PPT"; } break;
                                    case "microsoft powerpoint": { _Typ = "PPT"; } break;
                                    case "excel": { _Typ = "Excel"; } break;
                                    case "microsoft excel": { _Typ = "Excel"; } break;
                                    case "xls": { _Typ = "Excel"; } break;
                                    default:
                                        {                                      
                                            if (SearchWorker.ShowErrors  == true)
                                            {
                                                System.Windows.Forms.MessageBox.Show("Unbekannter Dateityp:" + _Typ + " Treffer: " + _ObjectCounter.ToString(), _mHostname);
                                            }
                                            _Typ = "Html";
                                        } break;
                                }

                            }
                            else
                            {
                                _Typ = "Html";
                            }

                            // ErrorMessages and ScannedPaths are kept parallel: a new type name
                            // and its ResultNode are added together under both locks, so the index
                            // of a name in one list is the index of its node in the other.
                            lock (SearchForm.ErrorMessages)
                            {
                                lock (SearchForm.ScannedPaths)
                                {

                                    _AnzahlDokumente = SearchForm.ErrorMessages.IndexOf(_Typ);

                                    if (_AnzahlDokumente < 0)
                                    {
                                        SearchResultLoader.ResultNode mytyp = new SearchResultLoader.ResultNode(_Typ);
                                        SearchForm.ErrorMessages.Add(_Typ);
                                        SearchForm.ScannedPaths.Add(mytyp);
                                        _AnzahlDokumente = SearchForm.ErrorMessages.IndexOf(_Typ);
                                    
                                    }
                                }

                            }


                            // Skips past the next anchor end after the title and type label.
                            _Pos1 = _Line.IndexOf("</a>");

                            _Line = _Line.Substring(_Pos1 + 4);

                            while (_Line.StartsWith("\n"))
                            {
                                _Line = _Line.Substring(1);
                            }

                            // An extra " - <a" link right after is skipped too, so only the
                            // snippet text remains.
                            if (_Line.StartsWith(" - <a") == true)
                            {
                                _Pos1 = _Line.IndexOf("</a>");
                                _Line = _Line.Substring(_Pos1 + 4);
                                if (_Line.StartsWith("\n"))
                                {
                                    _Line = _Line.Substring(1);

                                }
                            }

                            // Leading line-break tags are removed before the rest are turned into
                            // newlines, so the snippet does not start with an empty line.
                            if (_Line.StartsWith("<br>"))
                            {
                                _Line = _Line.Substring(4);
                            }
                            if (_Line.StartsWith("<br/>"))
                            {
                               _Line = _Line.Substring(5);
                            }
                            if (_Line.StartsWith("<br />"))
                            {
                                _Line = _Line.Substring(6);
                            }
                            _Line = _Line.Trim();
                            if (_Line.StartsWith("<br/>"))
                            {
                                _Line = _Line.Substring(5);
                            }

                            // Source newlines are dropped first so that only <br> variants and
                            // "</div>" mark line breaks in the split below.
                            _Line = _Line.Replace("\n", "");
                            _Line = _Line.Replace("<br>", "\n");

                            _Line = _Line.Replace("<br/>", "\n");
                            _Line = _Line.Replace("<br />", "\n");
                            _Line = _Line.Replace("</div>", "\n");
                            if (_Line.StartsWith("\n") == true)
                            {
                                _Line = _Line.Substring(1);
                            }
                            // Whole anchors are removed together with their text, while formatting
                            // tags lose only the tag and keep their text.
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<a ", "</a>");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<span ", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "</span", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<font", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<div", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "</div", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<wbr", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<nobr", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "</nobr", ">");

                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "</font", ">");
                            _Line = DalbeLia.Importer.HtmlCleaner.RemoveBetween(_Line, "<em", ">");
                            _Line = _Line.Replace("<b>", "");
                            _Line = _Line.Replace("</em>", "");
                            _Line = _Line.Replace("</b>", "");
                            _Line = _Line.Replace("<i>", "");
                            _Line = _Line.Replace("</i>", "");
                            _Line = _Line.Replace("<u>", "");
                            _Line = _Line.Replace("</u>", ""); 
                            _Line = XmlText.UnescapeXml(_Line);

                            // The snippet lines feed the Subject: title plus at most two lines,
                            // e.g. three lines "a","b","c" give "title\na\nb".
                            string[] _Lines = _Line.Split('\n');
                            SearchForm.AttachmentRecord nValuesResult = new SearchForm.AttachmentRecord(i, 1, 0L);

                            // Earlier hits get higher values: hit 0 gets 100000, hit 2 gets 99940.
                            nValuesResult.Timestamp = 100000 - _ObjectCounter * 30;
                            nValuesResult.IsSelected = true;
                            nValuesResult.StructureId = _AnzahlDokumente;
                            nValuesResult.Tag = _Typ;
                            nValuesResult.IsExpanded = true; 
                            nValuesResult.Sender = _mHostname;
                            nValuesResult.Comment = _mSuggestSearch;
                            // Count is filled from AppState.PriorityList.FindOwner with the host
                            // as sender and the extracted link as comment.
                            nValuesResult.Count = AppState.PriorityList.FindOwner("", nValuesResult.Sender, 0, nValuesResult.Comment, true);


                     

                            if (_Lines.Length > 2)
                            {
                                nValuesResult.Subject = _mAddress + "\n" + _Lines[0] + "\n" + _Lines[1];
                            }
                            else
                                if (_Lines.Length == 2)
                                {
                                    nValuesResult.Subject = _mAddress + "\n" + _Lines[0] + "\n" + _Lines[1];
                                }
                                else
                                    if (_Lines.Length == 1)
                                    {
                                        nValuesResult.Subject = _mAddress + "\n" + _Lines[0];
                                    }
                                    else
                                    {
                                        nValuesResult.Subject = _mAddress;
                                    }

                            // ParentIndex records how many items AppState.PendingItems held when
                            // this hit was stored.
                            nValuesResult.ParentIndex = AppState.PendingItems.Count;
                            nValuesResult.Location = "yahoo";
                            nValuesResult.Name = _mSuggestSearch;
                            // Subject is XML-escaped so characters such as "<" or "&" in the
                            // snippet cannot break the Teaser document.
                            XmlDocument _TeaserDoc = new XmlDocument();
                            _TeaserDoc.InnerXml = "<Teaser>" + XmlText.EscapeXml(nValuesResult.Subject) + "</Teaser>";

                            nValuesResult.Document = _TeaserDoc;
                            // ResultCounter serves as the shared key of AllResults and
                            // ResultLookup, so reading, using and incrementing it happen under
                            // both locks, always taken in this order here.
                            lock (SearchForm.AllResults)
                            {
                                lock (SearchForm.ResultLookup)
                                {
                                    nValuesResult.WindowHandle = SearchForm.ResultCounter;

                                    // The entry has the form "key:typeIndex:timestamp", e.g.
                                    // "5:0:99940".
                                    SearchForm.AllResults.Add(SearchForm.ResultCounter.ToString() + ":" + _AnzahlDokumente + ":" + nValuesResult.Timestamp.ToString());

                                    SearchForm.ResultLookup.Add(SearchForm.ResultCounter, nValuesResult);
                                    SearchForm.ResultCounter++;
                                }

                            }
                            _ObjectCounter++;
                        }
                        catch (Exception ex)
                        {
                            if (SearchWorker.ShowErrors == true)
                            {
                                int _Anzahl = _ObjectCounter + 1;
                                System.Windows.Forms.MessageBox.Show("Error: " + _mHostname + "\nResult:" + _Anzahl.ToString() + "\n" + ex.Message);
                            }

                        }

                        // Checked after every chunk, so the run stops as soon as the limit is
                        // reached, even in the middle of a page.
                        if (_ObjectCounter == MaxResults)
                        {
                            HasMoreResults = true;
                            ResultCheckBox.BackColor = _Color1;
                            ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
                            ResultCheckBox.Refresh();
                            return;
                        }
                    
                    }

                // The next-page link is looked for in the raw last chunk; the last anchor before
                // the closing "</a>" after the engine-specific label is taken.
                _Line = (string)_Split[_Split.Count - 1];
                int _Pos01 = _Line.IndexOf(_mSearch);
                if (_Pos01 > -1)
                {
                    int _Pos02 = _Line.IndexOf("</a>", _Pos01);
                    if (_Pos02 > -1)
                    {
                        _Line = _Line.Substring(0, _Pos02 + 4);
                        int _Pos03 = _Line.LastIndexOf("<a ");
                        if (_Pos03 > -1)
                        {
                            _NextString = _Line.Substring(_Pos03);
                            _NextString = _mSuggestSearch = DalbeLia.Importer.HtmlCleaner.ExtractLink(_NextString);
                            _Pos03 = _NextString.IndexOf("/*-");
                            _NextString = _NextString.Substring(_Pos03 + 3);

                            // Only here does the loop get another pass, which then downloads
                            // _NextString.
                            _while1 = true;
                        }
                        
                    }
                }


                }
            }
            catch (Exception ex)
            {
                if (SearchWorker.ShowErrors == true)
                {
                    int _Anzahl = _ObjectCounter + 1;
                    System.Windows.Forms.MessageBox.Show("Error: " + _mHostname + "\nResult:" + _Anzahl.ToString() + "\n" + ex.Message);
                }

                // On a download or parsing failure outside a single hit, hits already stored still
                // count as a partial result.
                if (_ObjectCounter > 0)
                {
                    HasMoreResults = true;
                    ResultCheckBox.BackColor = _Color1;
                    ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
                    ResultCheckBox.Refresh();
                    return;
                }
                HasMoreResults = false;
                ResultCheckBox.BackColor = _Color1;
                ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
                ResultCheckBox.Refresh();
                return;
            }
            // Reached when paging ends normally, no next link or MaxResults not positive, and the
            // caption shows the final count.
            HasMoreResults = true;
            ResultCheckBox.BackColor = _Color1;
            ResultCheckBox.Text = _mCaption + " (" + _ObjectCounter.ToString() + ")";
            ResultCheckBox.Refresh();

        }
    }
}
