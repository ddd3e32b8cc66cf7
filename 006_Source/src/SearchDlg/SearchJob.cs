/*
 * Runs one web search and feeds the hits into the search form's shared result collections.
 * Depending on ShowInBrowser, it either opens the query in Internet Explorer or downloads result
 * pages one by one with WebClient. Each page is split at "<li>" into hits, and each hit is reduced
 * to a title, link, file type and teaser and stored as an AttachmentRecord. The segment before the
 * first "<li>" is searched for the next-page link, which drives paging. The checkbox passed in
 * acts as a status display: it turns GreenYellow while running, then gets its old colour back and
 * is labelled with the hit count.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Net;
using DalbeLia.Importer;
using BrameRia.RedDog;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Runs a web search on MSN and adds the hits to the result list.
	/// </summary>
	public class SearchJob
	{
		/// <summary>
		/// Static, so every new job's constructor overwrites it for all jobs that are still
		/// running.
		/// </summary>
		public static bool ShowErrors=false;

		public string Engine="";
		public bool ShowInBrowser=false;
		/// <summary>
		/// The loop runs only while hits &lt; MaxResults, so the default -1 or a 0 downloads
		/// nothing and ends with Completed true and 0 hits.
		/// </summary>
		public int MaxResults=-1;
		public string Query="";
		public string ResultType="";
		public CheckBox ResultCheckBox;
		public string Tag="";
		/// <summary>
		/// Set true when the job ends with hits, or when the page loop ends on its own; false after
		/// opening the browser, after a first page without "&lt;li&gt;", or after a failure with no
		/// hits.
		/// </summary>
		public bool Completed=false;

		public SearchJob(string _SearchMaschine,bool _ShowInBrowser,int _Counter,string _SearchString,string _Art,CheckBox _MyCheckbox,bool _ShowError)
		{
			SearchJob.ShowErrors = _ShowError;
			this.Engine = _SearchMaschine;
			this.ShowInBrowser = _ShowInBrowser;
			this.MaxResults=_Counter;
			this.Query=_SearchString;
			this.ResultType=_Art;
			this.ResultCheckBox=_MyCheckbox;
		}
		public void Execute()
		{
			// Keeps the checkbox's original colour so every exit path can restore it.
			Color lightYellow = Color.Yellow;
			lightYellow = ResultCheckBox.BackColor;
			ResultCheckBox.BackColor = Color.GreenYellow;
			ResultCheckBox.Refresh();

			Query = Query.Replace(" ", "%20");
		
			bool more = true;
			string nextPage = "";
			int hits = 0;
			string fileType = "";
			string title = "";
			string link = "";

			string URL_MSNCOM="http://search.msn.com/results.aspx";
			string URL_MSN2="http://search.msn.de/results.aspx?FORM=SMCRT&";
			string URL_MSN1="http://search.msn.de/";
			string URL_MSN = "www.msn.com";
			string URL_MSN_NAME="Msn.com";
			string WORD_TRANS="nächste";

			// Engine is compared case-insensitively; any value other than "de" or "com" keeps the
			// defaults set above.
			if (Engine.ToLower() == "de")
			{
				URL_MSNCOM="http://search.msn.de/results.aspx";
				URL_MSN="www.msn.de";
				URL_MSN2="http://search.msn.de/results.aspx?FORM=SMCRT&";
				URL_MSN1="http://search.msn.de/";
				URL_MSN_NAME="Msn.de";
				WORD_TRANS="nächste";
			}
			if (Engine.ToLower() == "com")
			{
				URL_MSNCOM="http://search.msn.com/results.aspx";
				URL_MSN="www.msn.com";
				URL_MSN2="http://search.msn.com/results.aspx?FORM=SMCRT&";
				URL_MSN1="http://search.msn.com/";
				URL_MSN_NAME="Msn.com";
				WORD_TRANS="next";
			}
			

			string msn2;
			msn2 = URL_MSN2 + "q=" + Query;

			if (this.ShowInBrowser==true)
			{
				// Double quotes are encoded as %22 so they cannot end the quoted command-line
				// argument early.
				System.Diagnostics.Process.Start("iexplore.exe", "\"" + msn2.Replace("\"", "%22") + "\"");
				Completed=false;
				ResultCheckBox.BackColor = lightYellow;
				ResultCheckBox.Text=URL_MSN_NAME;
				ResultCheckBox.Refresh();
				return;
			}
			else
			{
				NameValueCollection postVals = new NameValueCollection();

				try
				{
					string page="";

					while (hits < MaxResults && more!=false)
					{
						byte[] pgContent;

						WebClient wcPostData = new WebClient();

						// Only the first request sends FORM and q as a query string; later
						// requests append the relative next-page link to the base address.
						if (nextPage.Length<1)
						{
							postVals.Add("FORM", "SMCRT");
							postVals.Add("q", Query);
							wcPostData.QueryString=postVals;			
							pgContent = wcPostData.DownloadData(URL_MSNCOM);
						}
						else
						{
							pgContent = wcPostData.DownloadData(URL_MSN1 + nextPage);
						}

						page = System.Text.Encoding.UTF8.GetString(pgContent);

						// Both flags are reset for each page and set again only if a next-page
						// anchor is found below, so a page without one ends the loop.
						more = false;
						nextPage = "";
						ArrayList parts = new ArrayList();
						string part = "";
						string separator = "<li>";
						int pos = page.IndexOf(separator);
						// A page with no "<li>" at all ends the job; it counts as completed only
						// if earlier pages already gave hits.
						if (pos < 0)
						{
							if (hits > 0)
							{
								Completed=true;
								ResultCheckBox.BackColor = lightYellow;
								ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
								ResultCheckBox.Refresh();
								return;
							}
							
							ResultCheckBox.BackColor = lightYellow;
							ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
							ResultCheckBox.Refresh();
							if (SearchJob.ShowErrors == true)
							{
								MessageBox.Show("Database: " + URL_MSN + "\n" + "No Results\n");
							}
							Completed=false;
							return;
						}
						int start=0;
						// Splits the page at each separator, e.g. "A<li>B<li>C" gives "A", "B",
						// "C"; start stays 0 because page is cut after each separator.
						while (pos>-1)
						{
							parts.Add(page.Substring(start, pos));
							page=page.Substring(pos+separator.Length);
							pos = page.IndexOf(separator);
						}
						parts.Add(page);

						// The header segment is searched case-insensitively for WORD_TRANS. It is
						// cut after the following "</a>", and the last "pn" anchor before that cut
						// gives the next-page link.
						part = (string)parts[0];
						string lower = part.ToLower();
						int nextPos = lower.IndexOf(WORD_TRANS);
						if (nextPos > -1)
						{
							int endPos=part.IndexOf("</a>",nextPos);
							if (endPos>-1)
							{
								part=part.Substring(0,endPos+4);
								int anchorPos=part.LastIndexOf("<a class=\"pn\"");
								if (anchorPos>-1)
								{
									nextPage=part.Substring(anchorPos);
									nextPage=link=HtmlCleaner.ExtractLink(nextPage);
									more=true;
								}
							}
						}
			
						// The header holds no hit, so parts left after this are hits only.
						parts.RemoveAt(0);
						int typeIndex=-1;
						for (int i = 0; i < parts.Count; i++)
						{
							try
							{
								part=(string)parts[i];
								int linkEnd = part.IndexOf("</a>");
								title=part.Substring(0,linkEnd+4);
				
								link=HtmlCleaner.ExtractLink(title);
				
								title=HtmlCleaner.RemoveBetween(title, "<a ", ">");
								title=HtmlCleaner.RemoveBetween(title, "</a", ">");
								title=HtmlCleaner.RemoveBetween(title, "<span", ">");
								title=HtmlCleaner.RemoveBetween(title, "</span", ">");
								title=title.Replace("<b>","");
								title=title.Replace("</b>","");
								title=XmlText.UnescapeXml(title);
						
								// The rest of the hit after its title anchor holds an optional
								// file-type label and the teaser text.
								part=part.Substring(linkEnd+4);
								if (part.StartsWith("<br/>")==true)
								{
									part=part.Substring(5);
								}
						
								// A label such as "[PDF]" loses its tags and brackets and becomes
								// "Pdf". Text after a slash is dropped before the label is mapped.
								if (part.StartsWith("<span class=\"dt\">")==true)
								{
									pos = part.IndexOf("</span>");
									fileType = part.Substring(0, pos + 7);
									part = part.Substring(pos + 7);
									fileType = HtmlCleaner.RemoveBetween(fileType, "<span",">");
									fileType = HtmlCleaner.RemoveBetween(fileType, "</span", ">");
									fileType = HtmlCleaner.RemoveBetween(fileType, "</font",">");
									fileType = HtmlCleaner.RemoveBetween(fileType, "<font", ">");
									fileType = fileType.Replace("<b>","");
									fileType = fileType.Replace("</b>","");
									fileType = fileType.Replace("[","");
									fileType = fileType.Replace("]","");

									int slash = fileType.IndexOf("/");
									if (slash>-1)
									{
										fileType=fileType.Substring(0,slash);
									}
									fileType=fileType.Trim();
				
									switch (fileType.ToLower())
									{
										case "pdf":{fileType="Pdf";break;}
										case "microsoft word":{fileType="Word";break;}
										case "microsoft powerpoint":{fileType="PPT";break;}
										case "microsoft excel":{fileType="Excel";break;}
										case "ppt":{fileType="PPT";break;}
										case "excel":{fileType="Excel";break;}
											
										// Labels not in the table are reported (when ShowErrors is
										// set) and treated as Html.
										default:
										{
											if (SearchJob.ShowErrors==true)
											{
											MessageBox.Show("Unbekannter Dateityp:" + fileType + " Treffer: "+ hits.ToString(),URL_MSN);
											}
											fileType="Html";
											break;
										}
									}
								}
								else
								{
									fileType="Html";
								}

								// ErrorMessages and ScannedPaths are kept parallel: a new type
								// adds its name and a ResultNode together, so typeIndex points at
								// both.
								lock(SearchForm.ErrorMessages)
								{
									lock(SearchForm.ScannedPaths)
									{
										typeIndex = SearchForm.ErrorMessages.IndexOf(fileType);
										if (typeIndex<0)
										{
											SearchResultLoader.ResultNode node = new SearchResultLoader.ResultNode(fileType);
									
											SearchForm.ErrorMessages.Add(fileType);
											SearchForm.ScannedPaths.Add(node);
									
											typeIndex=SearchForm.ErrorMessages.IndexOf(fileType);
										}
									}
								}
						
								part = part.Trim();
								if (part.StartsWith("<br/>")==true)
								{
									part=part.Substring(5);
								}
						
								// Raw newlines are removed first, so only <br> tags decide the
								// teaser's lines.
								part=part.Replace("\n","");
								part=part.Replace("<br>","\n");
								part=part.Replace("<br/>","\n");
						
								// Whole anchors, including their text, are removed from the
								// teaser.
								part=(HtmlCleaner.RemoveBetween(part, "<a ", "</a>"));
								part=(HtmlCleaner.RemoveBetween(part, "<span ", ">"));
								part=(HtmlCleaner.RemoveBetween(part, "</span", ">"));
								part=(HtmlCleaner.RemoveBetween(part, "<div", ">"));
								part=(HtmlCleaner.RemoveBetween(part, "</div", ">"));
								part=part.Replace("<b>","");
								part=part.Replace("</b>","");
								part=part.Replace("<i>","");
								part=part.Replace("</i>","");
								part=XmlText.UnescapeXml(part);
								string[] lines = part.Split('\n');
								SearchForm.AttachmentRecord record = new SearchForm.AttachmentRecord(i, 1, 0L);
								// Decreases with hit order: hit 0 gives 100000, hit 3 gives 99910.
								record.Timestamp=100000 - hits * 30;
								record.IsSelected=true;
								record.StructureId=typeIndex;
								record.Tag=fileType;
								record.IsExpanded=true;
								record.Comment=link;
								record.Sender=URL_MSN;
								record.Count=AppState.PriorityList.FindOwner("",record.Sender,0,record.Comment,true);
						
								// The subject is the title plus at most the first two teaser
								// lines.
								if (lines.Length > 2)
								{
									record.Subject = title + "\n" + lines[0] + "\n" + lines[1];
								}
								else
								{
									if (lines.Length == 2)
									{
										record.Subject = title + "\n" + lines[0] + "\n" + lines[1];
									}
									else
									{
										if (lines.Length == 1)
										{
											record.Subject = title + "\n" + lines[0];
										}
										else
										{
											record.Subject = title;
										}
									}
								}
						
								record.ParentIndex = AppState.PendingItems.Count;
								record.Location = "msn";
								record.Name = link;
								XmlDocument teaser = new XmlDocument();
                                // The subject is escaped so it stays plain text inside the single
                                // Teaser element; unescaped markup could make the InnerXml parse
                                // throw.
                                teaser.InnerXml = "<Teaser>" + (XmlText.EscapeXml(record.Subject))+ "</Teaser>";
								record.Document = teaser;
								lock (SearchForm.AllResults)
								{
									lock (SearchForm.ResultLookup)
									{
										// ResultCounter is a shared id across all jobs. The
										// AllResults entry reads counter:typeIndex:timestamp, e.g.
										// "12:0:99910".
										record.WindowHandle = SearchForm.ResultCounter;
										SearchForm.AllResults.Add(SearchForm.ResultCounter.ToString() + ":" + typeIndex.ToString() + ":" + record.Timestamp.ToString());
										SearchForm.ResultLookup.Add(SearchForm.ResultCounter, record);
										SearchForm.ResultCounter++;
									}
								}
								hits++;
							}
							catch(Exception e)
							{
								if (SearchJob.ShowErrors==true)
								{
									int resultNumber = hits + 1;
									MessageBox.Show("Error: " + URL_MSN + "\nResult:" + resultNumber.ToString() + "\n" + e.Message);
								}
							}
							// Stops exactly at MaxResults, even in the middle of a page.
							if (hits == MaxResults)
							{
								Completed=true;
								ResultCheckBox.BackColor = lightYellow;
								ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
								ResultCheckBox.Refresh();
								return;
							}
						}
					}
				}
				catch (Exception e)
				{
					if (SearchJob.ShowErrors==true)
					{
						int resultNumber = hits + 1;
						MessageBox.Show("Error: " + URL_MSN + "\nResult:" + resultNumber.ToString() + "\n" + e.Message);
					}
					if (hits > 0)
					{
						Completed=true;
						ResultCheckBox.BackColor = lightYellow;
						ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
						ResultCheckBox.Refresh();
						return;
					}
					Completed=false;
					ResultCheckBox.BackColor = lightYellow;
					ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
					ResultCheckBox.Refresh();
					return;
				}
	
				// Reached when a page has no next-page link or MaxResults is not above the hit
				// count.
				Completed=true;
				ResultCheckBox.BackColor = lightYellow;
				ResultCheckBox.Text=URL_MSN_NAME + " (" + hits.ToString() + ")";
				ResultCheckBox.Refresh();
			}
		}
	}
}
