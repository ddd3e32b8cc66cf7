/*
 * Runs a keyword query against a remote web search site, either opening the results page in an
 * external browser or downloading and scraping the HTML result pages one page at a time. Search()
 * splits each page into per-hit chunks, pulls out the title, link, document type and snippet, and
 * turns each hit into a SearchForm.AttachmentRecord stored in SearchForm's shared static
 * collections under locks. Paging follows the page's "next" link until MaxResults hits are stored
 * or no further link exists. The supplied check box shows progress by color and ends up showing
 * the site label and hit count.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Xml;
using System.Data;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Create one instance per search, then call Search(); its outcome is left in HasResults and on
	/// ResultCheckBox.
	/// </summary>
	public class SearchWorker2
	{
		public string SearchSite="";
		public bool ShowInBrowser=false;
		/// <summary>
		/// The loop in Search() runs only while fewer than this many hits are stored, so with the
		/// default -1 or 0 no page is fetched and the search ends reporting zero hits.
		/// </summary>
		public int MaxResults=-1;
		public string SearchText="";
		public string ResultKind="";
		public System.Windows.Forms.CheckBox ResultCheckBox;
		public string Note="";
		public bool HasResults=false;
		public SearchWorker2(string _SearchMaschine, bool _ShowInBrowser, int _Counter,string _SearchString,string _Art,CheckBox _MyCheckbox,bool _ShowError)
		{
			ShowErrors=_ShowError;
			this.SearchSite=_SearchMaschine;
			this.ShowInBrowser=_ShowInBrowser;
			this.MaxResults=_Counter;
			this.SearchText=_SearchString;
			this.ResultKind=_Art;
			this.ResultCheckBox=_MyCheckbox;
		}

		/// <summary>
		/// Blocks the calling thread for every download and parse, and touches ResultCheckBox
		/// directly throughout.
		/// </summary>
		public void Search()
		{
			// The check box's original color is kept so every exit path can restore it after the
			// highlight.
			System.Drawing.Color oldcol=Color.Yellow;
			oldcol=this.ResultCheckBox.BackColor;
			this.ResultCheckBox.BackColor=Color.GreenYellow;
			this.ResultCheckBox.Refresh();
			
			
			
			// Spaces become '+' before the text is used in the browser URL and in the query
			// parameters.
			this.SearchText=this.SearchText.Replace(" ","+");
			
			
			bool first=true;
			string SuchWort="";
			int itemsindex=0;
				
			string Title="";
			string docmnt="";
			string url="";

			string xmlref="http://search.microsoft.com/search/results.aspx";
			string searchPath="http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";
			string baseref="http://search.microsoft.com/search/";

			string LanguageVersion="en-us";

			string suche="www.microsoft.com";
			string _CheckBoxName="Microsoft.com";
			string nexttag="Next</a>";

			
			// The comparison ignores case; any value other than "de" or "com" keeps the English
			// defaults set above.
			if(this.SearchSite.ToLower()=="de")	// Deutsche Version
			{
				LanguageVersion="de-de";
				
				xmlref="http://search.microsoft.com/search/results.aspx";
				
				suche="www.microsoft.de";

				searchPath="http://search.microsoft.com/search/results.aspx?view=de-de&st=b&na=82&";
				baseref="http://search.microsoft.com/search/";
				nexttag="Weiter</a>";
				_CheckBoxName="Microsoft.de";
			}
			if(this.SearchSite.ToLower()=="com")	// Englische Version
			{
				LanguageVersion="en-us";
				
				xmlref="http://search.microsoft.com/search/results.aspx";
				suche="www.microsoft.com";
				_CheckBoxName="Microsoft.com";
				searchPath="http://search.microsoft.com/search/results.aspx?view=en-us&st=b&na=82&";
				baseref="http://search.microsoft.com/search/";
				nexttag="Next</a>";
			}
			
			// The text is percent-escaped, and escaped '+' signs are turned back into '+' so the
			// words stay separated; this URL is only used for the browser path.
			string SearchString=searchPath+"qu="+Uri.EscapeDataString(this.SearchText).Replace("%2B","+");

			if(this.ShowInBrowser)
			{
				System.Diagnostics.Process.Start("iexplore.exe", SearchString);
					
				this.HasResults=false;
				this.ResultCheckBox.BackColor=oldcol;
				this.ResultCheckBox.Text=_CheckBoxName;
				this.ResultCheckBox.Refresh();
				return;
			}

			try
			{
				NameValueCollection datastring=new NameValueCollection();
				string htmlfile="";
				// first becomes true again only when a next-page link is found at the end of a
				// page, so each pass fetches exactly one page.
				while(itemsindex<this.MaxResults && first!=false)
				{
					byte[] aDataArray;            
					WebClient aClient= new WebClient();
	
					// An empty SuchWort means the first page, built from query parameters; later
					// pages use the extracted next link, XML-unescaped (for example "&amp;" back
					// to "&") and resolved against baseref.
					if(SuchWort.Length<1)
					{
						datastring.Add("view", LanguageVersion);
						datastring.Add("st", "b");
						datastring.Add("na", "82");
						datastring.Add("qu", this.SearchText);
						
						aClient.QueryString=datastring;
						aDataArray=aClient.DownloadData(xmlref);
					}
					else
					{
						SuchWort=XmlText.UnescapeXml(SuchWort);
						aDataArray=aClient.DownloadData(baseref+SuchWort);
					}
					
                
					htmlfile=System.Text.Encoding.UTF8.GetString(aDataArray);
					

					first=false;
					SuchWort="";

					ArrayList _MySortList=new ArrayList();
					string zeile="";
					string tag="<div class=\"results\">";

					int pos1=htmlfile.IndexOf(tag);
					// A page without the results container ends the search; hits already stored
					// from earlier pages still count as a successful result.
					if(pos1<0)
					{
						if(itemsindex>0)
						{
							this.HasResults=true;
							this.ResultCheckBox.BackColor=oldcol;
							this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
							this.ResultCheckBox.Refresh();
							return;
						}
						if(ShowErrors)
						{
							System.Windows.Forms.MessageBox.Show("Database: "+suche+"\n"+"No Results\n");
						}
						this.HasResults=false;
						this.ResultCheckBox.BackColor=oldcol;
						this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
						this.ResultCheckBox.Refresh();
						return;
					}
					// Cutting at the container keeps earlier page markup out of the hit chunks.
					htmlfile=htmlfile.Substring(pos1);
					
					string hit="<div>";					
					int pos=htmlfile.IndexOf(hit);
					pos1=0;
					if(pos>-1)
					{
						while(pos>-1)
						{
							// Each "<div>" marks a new hit; the text before it is stored, so the
							// first chunk is the container header that is dropped after the loop.
							_MySortList.Add(htmlfile.Substring(pos1,pos));
							htmlfile=htmlfile.Substring(pos+hit.Length);
							pos=htmlfile.IndexOf(hit);
						}
					}
					else
					{
						if(itemsindex>0)
						{
							this.HasResults=true;
							this.ResultCheckBox.BackColor=oldcol;
							this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
							this.ResultCheckBox.Refresh();
							return;
						}
						if(ShowErrors)
						{
							System.Windows.Forms.MessageBox.Show("Database: "+suche+"\n"+"No Results\n");
						}
						this.HasResults=false;
						this.ResultCheckBox.BackColor=oldcol;
						this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
						this.ResultCheckBox.Refresh();
						return;
					}
						
					_MySortList.Add(htmlfile);

					_MySortList.RemoveAt(0);
					int dbsfx=-1;
					
					int i=0;
					for(i=0;i<_MySortList.Count;i++)
					{
						try
						{
							zeile=(string)_MySortList[i];
							// The last chunk holds the rest of the page, so it is cut just after
							// its first closing div tag.
							if(i==_MySortList.Count-1)
							{
								int por=zeile.IndexOf("</div>");
								zeile=zeile.Substring(0,por+6);
							}
							// The title runs up to and including the first closing anchor tag; the
							// link is taken from it before the tags are stripped.
							int die=zeile.IndexOf("</a>");
							Title=zeile.Substring(0,die+4);
							
							url=DalbeLia.Importer.HtmlCleaner.ExtractLink(Title);		// komplette url
							Title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(Title,"<a ",">");
							Title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(Title,"</a",">");
							Title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(Title,"<span",">");
							Title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(Title,"</span",">");
							
							Title=Title.Replace("<b>","");
							Title=Title.Replace("</b>","");


							Title=XmlText.UnescapeXml(Title);

							zeile=zeile.Substring(die+4);
							
							if(zeile.StartsWith("<br/>"))
							{
								zeile=zeile.Substring(5);
							}
							if(zeile.StartsWith("<br />"))
							{
								zeile=zeile.Substring(6);
							}
							// A document-type label follows the title; it is cleaned and cut at
							// the first '/', so "[pdf/x]" becomes "pdf" and then "Pdf".
							// Unrecognized labels fall back to "Html".
							if(zeile.StartsWith("<span class=\"dt\">"))
							{
								pos=zeile.IndexOf("</span>");
								docmnt=zeile.Substring(0,pos+7);
								zeile=zeile.Substring(pos+7);

								
								docmnt=DalbeLia.Importer.HtmlCleaner.RemoveBetween(docmnt,"<span",">");
								docmnt=DalbeLia.Importer.HtmlCleaner.RemoveBetween(docmnt,"</span",">");
								docmnt=DalbeLia.Importer.HtmlCleaner.RemoveBetween(docmnt,"</font",">");
								docmnt=DalbeLia.Importer.HtmlCleaner.RemoveBetween(docmnt,"<font",">");
								docmnt=docmnt.Replace("<b>","");
								docmnt=docmnt.Replace("</b>","");
								docmnt=docmnt.Replace("[","");
								docmnt=docmnt.Replace("]","");
								
								int posdr=docmnt.IndexOf("/");
								if(posdr>-1)
								{
									docmnt=docmnt.Substring(0,posdr);
								}
								docmnt=docmnt.Trim();
								switch(docmnt.ToLower())
								{
									case "pdf":
										docmnt="Pdf";
										break;
									case "microsoft word":
										docmnt="Word";
										break;
									case "ppt":
										docmnt="PPT";
										break;
									case "excel":
										docmnt="Excel";
										break;
									default:
										if(ShowErrors)
										{
											System.Windows.Forms.MessageBox.Show("Unbekannter Dateityp:"+docmnt+" Treffer: "+itemsindex.ToString(),suche);
										}
										docmnt="Html";
										break;
								
								}
								
							}
							else
							{
								docmnt="Html";
							}
						

							// Both locks are taken in this order, and the type name and its
							// ResultNode are added together, so an index into ErrorMessages also
							// locates the matching node in ScannedPaths.
							lock(SearchForm.ErrorMessages)
							{
								lock(SearchForm.ScannedPaths)
								{

									dbsfx=SearchForm.ErrorMessages.IndexOf(docmnt);
									if(dbsfx<0)
									{
										SearchResultLoader.ResultNode _Indexer=new SearchResultLoader.ResultNode(docmnt);
										SearchForm.ErrorMessages.Add(docmnt);
										SearchForm.ScannedPaths.Add(_Indexer);
										dbsfx=SearchForm.ErrorMessages.IndexOf(docmnt);
									}
								}
							}



							zeile=zeile.Trim();
							if(zeile.StartsWith("<br/>"))
							{
								zeile=zeile.Substring(5);
							}
							// Raw newlines are dropped first so only break tags produce the line
							// breaks that later split the snippet into lines.
							zeile=zeile.Replace("\n","");
							zeile=zeile.Replace("<br>","\n");
							zeile=zeile.Replace("<br/>","\n");
							zeile=zeile.Replace("<br />","\n");

							
							// Links are removed together with their text, unlike the other tags,
							// where only the tag itself is removed.
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<a ","</a>");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<span ",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</span",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<div",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</div",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<wbr",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<nobr",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</nobr",">");

							zeile=zeile.Replace("<b>","");
							zeile=zeile.Replace("</b>","");
							zeile=zeile.Replace("<i>","");
							zeile=zeile.Replace("</i>","");
							

							zeile=XmlText.UnescapeXml(zeile);
						
							
							SearchForm.AttachmentRecord _MyAstat=new SearchForm.AttachmentRecord(i,1,0);
							// Timestamp falls by 30 per hit across all pages: hit 0 gets 100000,
							// hit 3 gets 99910.
							_MyAstat.Timestamp=100000-(itemsindex*30);
							
						
							_MyAstat.IsSelected=true;
							_MyAstat.StructureId=dbsfx;
							
							_MyAstat.Tag=docmnt;

							_MyAstat.IsExpanded=true;
							_MyAstat.Comment=url;

							_MyAstat.Sender=suche;
							_MyAstat.Count=AppState.PriorityList.FindOwner("",_MyAstat.Sender,0,_MyAstat.Comment,true);


							Array Zeilen=zeile.Split("\n".ToCharArray()); 
							
							// Subject is the title plus at most the first two snippet lines.
							if(Zeilen.Length>2)
							{
								_MyAstat.Subject=Title+"\n"+((string)Zeilen.GetValue(0))+"\n"+((string)Zeilen.GetValue(1));
							}
							else if(Zeilen.Length==2)
							{
								_MyAstat.Subject=Title+"\n"+((string)Zeilen.GetValue(0))+"\n"+((string)Zeilen.GetValue(1));
							}
							else if(Zeilen.Length==1)
							{
								_MyAstat.Subject=Title+"\n"+((string)Zeilen.GetValue(0));
							}
							else
							{
								_MyAstat.Subject=Title;
							}

							_MyAstat.ParentIndex=AppState.PendingItems.Count;
							_MyAstat.Location="microsoft";
							_MyAstat.Name=url;


							XmlDocument _Teaser=new XmlDocument();
							// The subject is escaped so titles or snippets containing '<' or '&'
							// still form valid XML.
							_Teaser.InnerXml="<Teaser>"+XmlText.EscapeXml(_MyAstat.Subject)+"</Teaser>";
							_MyAstat.Document=_Teaser;
						
							
							lock(SearchForm.AllResults)
							{
								lock(SearchForm.ResultLookup)
								{
									// ResultCounter is read, used as the lookup key and in the
									// "counter:typeIndex:timestamp" entry, then incremented, all
									// under both locks, so each record gets a distinct key.
									_MyAstat.WindowHandle=SearchForm.ResultCounter;
									SearchForm.AllResults.Add(SearchForm.ResultCounter.ToString()+":"+dbsfx+":"+_MyAstat.Timestamp.ToString());
									SearchForm.ResultLookup.Add(SearchForm.ResultCounter,_MyAstat);
									SearchForm.ResultCounter+=1;
								}
							}
						
							// Only hits parsed without an exception are counted; a failing hit is
							// reported when ShowErrors is set and skipped.
							itemsindex+=1;

					
						}
						catch(System.Exception ex)
						{
							if(ShowErrors)
							{
								int li=itemsindex+1;
								System.Windows.Forms.MessageBox.Show("Error: "+suche+"\n"+"Result:"+li.ToString()+"\n"+ex.Message);
							}
						}
						// Reaching the limit ends the search at once, even in the middle of a
						// page.
						if(itemsindex==this.MaxResults)
						{
							this.HasResults=true;
							this.ResultCheckBox.BackColor=oldcol;
							this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
							this.ResultCheckBox.Refresh();

							return;
						}
					}

					// The next-page link is looked for in the last chunk using the
					// language-specific label; the anchor is the last "<a " before the closing tag
					// that follows the label.
					zeile=(string)_MySortList[_MySortList.Count-1];
					
					pos=zeile.IndexOf(nexttag);
					if(pos>-1)
					{
						pos1=zeile.IndexOf("</a>",pos);
							
						if(pos1>-1)
						{
							zeile=zeile.Substring(0,pos1+4);
							int pose=zeile.LastIndexOf("<a ");
							if(pose>-1)
							{
								SuchWort=zeile.Substring(pose);
								SuchWort=url=DalbeLia.Importer.HtmlCleaner.ExtractLink(SuchWort);		// komplette url
								first=true;
							}
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				if(ShowErrors)
				{
					int li=itemsindex+1;
					System.Windows.Forms.MessageBox.Show("Error: "+suche+"\n"+"Result:"+li.ToString()+"\n"+ex.Message);				
				}

				if(itemsindex>0)
				{
					this.HasResults=true;
					this.ResultCheckBox.BackColor=oldcol;
					this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
					this.ResultCheckBox.Refresh();
					return;
				}
				this.HasResults=false;
				this.ResultCheckBox.BackColor=oldcol;
				this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
				this.ResultCheckBox.Refresh();
				return;
			}

			// Reached when a page has no next link; this also reports success when no hits were
			// stored.
			this.HasResults=true;
			this.ResultCheckBox.BackColor=oldcol;
			this.ResultCheckBox.Text=_CheckBoxName+" ("+itemsindex.ToString()+")";
			this.ResultCheckBox.Refresh();
		}
		/// <summary>
		/// Static, so the constructor's value applies to every worker, and the most recently
		/// constructed worker's setting wins.
		/// </summary>
		public static bool ShowErrors=false;
	}
}
