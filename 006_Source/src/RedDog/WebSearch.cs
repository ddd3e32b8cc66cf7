using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Xml;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Websuche bei Google (.com oder .de); die Treffer kommen in die Ergebnisliste des Suchfensters.
	/// </summary>
	public class WebSearch
	{
		public static bool ShowErrors=false;

		public string SearchSite="";
		public bool ShowInBrowser=false;
		public int MaxResults=-1;
		public string SearchText="";
		public string ResultKind="";
		public CheckBox ResultCheckBox;
		public bool HasMoreResults=false;

		public WebSearch(string _SearchMaschine, bool _ShowInBrowser, int _Counter, string _SearchString, string _Art, CheckBox _MyCheckbox, bool _ShowError)
		{
			WebSearch.ShowErrors=_ShowError;
			this.SearchSite=_SearchMaschine;
			this.ShowInBrowser=_ShowInBrowser;
			this.MaxResults=_Counter;
			this.SearchText=_SearchString;
			this.ResultKind=_Art;
			this.ResultCheckBox=_MyCheckbox;
		}

		public void Search()
		{
			Color oldcol=this.ResultCheckBox.BackColor;
			this.ResultCheckBox.BackColor=Color.GreenYellow;
			this.ResultCheckBox.Refresh();

			this.SearchText=this.SearchText.Replace(" ","+");

			bool weiter=true;
			string nextUrl="";
			int hits=0;
			string title="";
			string docType="";
			string url="";

			string searchUrl="http://www.google.com/search";
			string baseUrl="http://www.google.com";
			string sprache="en";
			string suche="www.google.com";
			string _CheckBoxName="Google.com";
			string nexttag="Next</span></a>";

			if(this.SearchSite.ToLower()=="de")
			{
				searchUrl="http://www.google.de/search";
				baseUrl="http://www.google.de";
				sprache="de";
				suche="www.google.de";
				_CheckBoxName="Google.de";
				nexttag="Weiter</span></a>";
			}

			string browserUrl=searchUrl+"?hl="+sprache+"&q="+this.SearchText.Replace("\"","%22");
			if(this.ShowInBrowser)
			{
				System.Diagnostics.Process.Start("iexplore.exe", browserUrl);
				this.HasMoreResults=false;
				this.ResultCheckBox.BackColor=oldcol;
				this.ResultCheckBox.Text=_CheckBoxName;
				this.ResultCheckBox.Refresh();
				return;
			}

			try
			{
				NameValueCollection query=new NameValueCollection();
				while(hits<this.MaxResults && weiter)
				{
					WebClient client=new WebClient();
					byte[] data;
					if(nextUrl.Length<1)
					{
						query.Add("hl", sprache);
						query.Add("q", this.SearchText);
						client.QueryString=query;
						data=client.DownloadData(searchUrl);
					}
					else
					{
						data=client.DownloadData(baseUrl+XmlText.UnescapeXml(nextUrl));
					}
					string page=Encoding.UTF8.GetString(data);

					weiter=false;
					nextUrl="";

					string tag="<p class=g>";
					int pos=page.IndexOf(tag);
					if(pos<0)
					{
						if(ShowErrors && hits==0)
						{
							MessageBox.Show("Database: "+suche+"\nNo Results\n");
						}
						break;
					}
					ArrayList parts=new ArrayList();
					while(pos>-1)
					{
						parts.Add(page.Substring(0,pos));
						page=page.Substring(pos+tag.Length);
						pos=page.IndexOf(tag);
					}
					parts.Add(page);
					parts.RemoveAt(0);

					int typeIndex=-1;
					for(int i=0;i<parts.Count;i++)
					{
						try
						{
							string zeile=(string)parts[i];
							if(i==parts.Count-1)
							{
								zeile=zeile.Substring(0,zeile.IndexOf("</div>"));
							}

							docType="Html";
							if(zeile.StartsWith("<span class=f>"))
							{
								pos=zeile.IndexOf("</span>");
								docType=zeile.Substring(14,pos-14).Replace("[","").Replace("]","").Trim();
								zeile=zeile.Substring(pos+7);
								switch(docType.ToLower())
								{
									case "pdf": docType="Pdf"; break;
									case "doc": docType="Word"; break;
									case "ppt": docType="PPT"; break;
									case "xls": docType="Excel"; break;
									default:
										if(ShowErrors)
										{
											MessageBox.Show("Unbekannter Dateityp:"+docType+" Treffer: "+hits.ToString(),suche);
										}
										docType="Html";
										break;
								}
							}

							pos=zeile.IndexOf("</a>");
							title=zeile.Substring(0,pos+4);
							url=DalbeLia.Importer.HtmlCleaner.ExtractLink(title);
							title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(title,"<a ",">");
							title=DalbeLia.Importer.HtmlCleaner.RemoveBetween(title,"</a",">");
							title=title.Replace("<b>","").Replace("</b>","").Trim();
							title=XmlText.UnescapeXml(title);

							zeile=zeile.Substring(pos+4);
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<span class=f>","</span>");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<font",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</font",">");
							zeile=zeile.Replace("\n","").Trim();
							while(zeile.StartsWith("<br>"))
							{
								zeile=zeile.Substring(4);
							}
							zeile=zeile.Replace("<br>","\n");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<a ","</a>");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<span",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</span",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"<nobr",">");
							zeile=DalbeLia.Importer.HtmlCleaner.RemoveBetween(zeile,"</nobr",">");
							zeile=zeile.Replace("<b>","").Replace("</b>","").Replace("<i>","").Replace("</i>","");
							zeile=XmlText.UnescapeXml(zeile);
							string[] lines=zeile.Split('\n');

							lock(SearchForm.ErrorMessages)
							{
								lock(SearchForm.ScannedPaths)
								{
									typeIndex=SearchForm.ErrorMessages.IndexOf(docType);
									if(typeIndex<0)
									{
										SearchResultLoader.ResultNode node=new SearchResultLoader.ResultNode(docType);
										SearchForm.ErrorMessages.Add(docType);
										SearchForm.ScannedPaths.Add(node);
										typeIndex=SearchForm.ErrorMessages.IndexOf(docType);
									}
								}
							}

							SearchForm.AttachmentRecord record=new SearchForm.AttachmentRecord(i,1,0);
							record.Timestamp=100000-(hits*30);
							record.IsSelected=true;
							record.StructureId=typeIndex;
							record.Tag=docType;
							record.IsExpanded=true;
							record.Comment=url;
							record.Sender=suche;
							record.Count=AppState.PriorityList.FindOwner("",record.Sender,0,record.Comment,true);
							if(lines.Length>1)
							{
								record.Subject=title+"\n"+lines[0]+"\n"+lines[1];
							}
							else
							{
								record.Subject=title+"\n"+lines[0];
							}
							record.ParentIndex=AppState.PendingItems.Count;
							record.Location="google";
							record.Name=url;
							XmlDocument teaser=new XmlDocument();
							teaser.InnerXml="<Teaser>"+XmlText.EscapeXml(record.Subject)+"</Teaser>";
							record.Document=teaser;

							lock(SearchForm.AllResults)
							{
								lock(SearchForm.ResultLookup)
								{
									record.WindowHandle=SearchForm.ResultCounter;
									SearchForm.AllResults.Add(SearchForm.ResultCounter.ToString()+":"+typeIndex.ToString()+":"+record.Timestamp.ToString());
									SearchForm.ResultLookup.Add(SearchForm.ResultCounter,record);
									SearchForm.ResultCounter++;
								}
							}
							hits++;
						}
						catch(Exception ex)
						{
							if(ShowErrors)
							{
								MessageBox.Show("Error: "+suche+"\nResult:"+(hits+1).ToString()+"\n"+ex.Message);
							}
						}
						if(hits==this.MaxResults)
						{
							break;
						}
					}

					string rest=(string)parts[parts.Count-1];
					pos=rest.IndexOf(nexttag);
					if(hits<this.MaxResults && pos>-1)
					{
						rest=rest.Substring(0,pos);
						nextUrl=DalbeLia.Importer.HtmlCleaner.ExtractLink(rest.Substring(rest.LastIndexOf("<a ")));
						weiter=true;
					}
				}
			}
			catch(Exception ex)
			{
				if(ShowErrors)
				{
					MessageBox.Show("Error: "+suche+"\nResult:"+(hits+1).ToString()+"\n"+ex.Message);
				}
			}

			this.HasMoreResults=hits>0;
			this.ResultCheckBox.BackColor=oldcol;
			this.ResultCheckBox.Text=_CheckBoxName+" ("+hits.ToString()+")";
			this.ResultCheckBox.Refresh();
		}
	}
}
