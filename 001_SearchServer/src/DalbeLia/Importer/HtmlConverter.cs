using System;
using System.Collections;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using DalbeLia.SearchServer;


namespace DalbeLia.Importer
{
	/// <summary>
	/// Converts imported HTML into simplified markup and collects the links it contains.
	/// </summary>
	public class HtmlConverter
	{
		/// <summary>
		/// Die wichtigen Link-Informationen werden hier sortiert aufbewahrt
		/// </summary>
		public static SortedList Links = new SortedList();
		/// <summary>
		/// The open tags found while balancing the tags.
		/// </summary>
		public static System.Collections.ArrayList OpenTags = new System.Collections.ArrayList(); 

		public static string ExtractHref(string strLinkHref)
		{
			strLinkHref = strLinkHref.ToLower();
			
			// extract link from href
			
			int Pos = strLinkHref.IndexOf("href=");
			if (Pos > -1)
			{
				strLinkHref = strLinkHref.Substring(Pos + 5);
			}
			else
			{
				// no link => return empty string
				return "";
			}

			if (strLinkHref.Substring(0,1) == "\"")
			{
				strLinkHref = strLinkHref.Substring(1);
			}

			string s1 = strLinkHref;
			
			// Remove leading blanks
			strLinkHref = s1.TrimStart(' ');

			int posBlank = strLinkHref.IndexOf(" ");
			int posCloseTag = strLinkHref.IndexOf(">");
			if (posCloseTag < posBlank)
				posBlank = posCloseTag;
			if (posBlank == -1)
				posBlank = posCloseTag;

			// Extract until next blank or >  
			string strLinkHrefOnly = strLinkHref.Substring(0, posBlank);
			if (strLinkHrefOnly.LastIndexOf("\"") == strLinkHrefOnly.Length - 1)
			{
				strLinkHrefOnly = strLinkHrefOnly.Substring(0, strLinkHrefOnly.Length - 1);
			}

			string s2 = strLinkHrefOnly;
			// remove trailing blanks
			strLinkHrefOnly = s2.TrimEnd(' ');

			return strLinkHrefOnly;
		}
		/// <summary>
		/// Converts an HTML document into simplified markup and collects its links.
		/// </summary>
		/// <param name="S"> the entire html doc</param>
		/// <param name="importType"> the kind of import; 2 keeps paragraph tags</param>
		/// <returns></returns>
		public static string ConvertHtml(string S, int importType)
		{

			// Long list of known Tags - a value is returned and later is used to branch into the correct handling for that particular tag.
			if (CommandRegistry.TagList == null)
			{
				Hashtable TempHashTable = new Hashtable(254, 0.5f);

                TempHashTable.Add("body", 0);
				TempHashTable.Add("/body", 1);
				TempHashTable.Add("html", 2);
				TempHashTable.Add("/html", 3);
				TempHashTable.Add("head", 4);
				TempHashTable.Add("/head", 5);
				TempHashTable.Add("title", 6);
				TempHashTable.Add("/title", 7);
				TempHashTable.Add("img", 8);
				TempHashTable.Add("link", 9);
				TempHashTable.Add("font", 10);
				TempHashTable.Add("/font", 11);
				TempHashTable.Add("h1", 12);
				TempHashTable.Add("/h1", 13);
				TempHashTable.Add("h2", 14);
				TempHashTable.Add("/h2", 15);
				TempHashTable.Add("h3", 16);
				TempHashTable.Add("/h3", 17);
				TempHashTable.Add("h4", 18);
				TempHashTable.Add("/h4", 19);
				TempHashTable.Add("h5", 20);
				TempHashTable.Add("/h5", 21);
				TempHashTable.Add("hr", 22);
				TempHashTable.Add("/hr", 23);
				TempHashTable.Add("u", 24);
				TempHashTable.Add("/u", 25);
				TempHashTable.Add("noscript", 26);
				TempHashTable.Add("/noscript", 27);
				TempHashTable.Add("meta", 28);
				TempHashTable.Add("center", 29);
				TempHashTable.Add("/center", 30);
				TempHashTable.Add("col", 31);
				TempHashTable.Add("/col", 32);
				TempHashTable.Add("colgroup", 33);
				TempHashTable.Add("/colgroup", 34);
				TempHashTable.Add("spacer", 35);
				TempHashTable.Add("/spacer", 36);
				TempHashTable.Add("input", 37);
				TempHashTable.Add("a", 38);
				TempHashTable.Add("/a", 39);
				TempHashTable.Add("b", 40);
				TempHashTable.Add("/b", 41);
				TempHashTable.Add("i", 42);
				TempHashTable.Add("/i", 43);
				TempHashTable.Add("div", 44);
				TempHashTable.Add("/div", 45);
				TempHashTable.Add("span", 46);
				TempHashTable.Add("/span", 47);
				TempHashTable.Add("blockquote", 48);
				TempHashTable.Add("/blockquote", 49);
				TempHashTable.Add("tt", 50);
				TempHashTable.Add("/tt", 51);
				TempHashTable.Add("table", 52);
				TempHashTable.Add("/table", 53);
				TempHashTable.Add("iframe", 54);
				TempHashTable.Add("/iframe", 55);
				TempHashTable.Add("tbody", 56);
				TempHashTable.Add("/tbody", 57);
				TempHashTable.Add("td", 58);
				TempHashTable.Add("/td", 59);
				TempHashTable.Add("tr", 60);
				TempHashTable.Add("/tr", 61);
				TempHashTable.Add("br", 62);
				TempHashTable.Add("li", 63);
				TempHashTable.Add("/li", 64);

				// special ms-office-n-word tags 
				TempHashTable.Add("nobr", 65);
				TempHashTable.Add("/nobr", 66);
				TempHashTable.Add("o:shapelayout", 67);
				TempHashTable.Add("/o:shapelayout", 68);
				TempHashTable.Add("o:p", 69);
				TempHashTable.Add("/o:p", 70);
				TempHashTable.Add("o:idmap", 71);
				TempHashTable.Add("/o:idmap", 72);
				TempHashTable.Add("o:shaperange", 73);
				TempHashTable.Add("/o:shaperange", 74);
				TempHashTable.Add("o:slide", 75);
				TempHashTable.Add("/o:slide", 76);
				TempHashTable.Add("o:shapetype", 77);
				TempHashTable.Add("/o:shapetype", 78);
				TempHashTable.Add("v:shapetype", 79);
				TempHashTable.Add("/v:shapetype", 80);
				TempHashTable.Add("v:shape", 81);
				TempHashTable.Add("/v:shape", 82);
				TempHashTable.Add("v:formulas", 83);
				TempHashTable.Add("/v:formulas", 84);
				TempHashTable.Add("v:imagedata", 85);
				TempHashTable.Add("/v:imagedata", 86);
				TempHashTable.Add("v:f", 87);
				TempHashTable.Add("/v:f", 88);
				TempHashTable.Add("v:textbox", 89);
				TempHashTable.Add("/v:textbox", 90);
				TempHashTable.Add("v:line", 91);
				TempHashTable.Add("/v:line", 92);
				TempHashTable.Add("v:stroke", 93);
				TempHashTable.Add("/v:stroke", 94);
				TempHashTable.Add("v:path", 95);
				TempHashTable.Add("/v:path", 96);
				TempHashTable.Add("v:shadow", 97);
				TempHashTable.Add("/v:shadow", 98);
				TempHashTable.Add("v:fill", 99);
				TempHashTable.Add("/v:fill", 100);
				TempHashTable.Add("p:slide", 101);
				TempHashTable.Add("/p:slide", 102);
				TempHashTable.Add("p:shaperange", 103);
				TempHashTable.Add("/p:shaperange", 104);
				TempHashTable.Add("o:lock", 105);
				TempHashTable.Add("/o:lock", 106);
				TempHashTable.Add("o:oleobject", 107);
				TempHashTable.Add("/o:oleobject", 108);
				TempHashTable.Add("p:oleclientdata", 109);
				TempHashTable.Add("/p:oleclientdata", 110);
				TempHashTable.Add("p:placeholder", 111);
				TempHashTable.Add("/p:placeholder", 112);
				TempHashTable.Add("frame", 113);
				TempHashTable.Add("/frame", 114);
				TempHashTable.Add("frameset", 115);
				TempHashTable.Add("/frameset", 116);
				TempHashTable.Add("![if", 117);
				TempHashTable.Add("![endif]", 118);
				TempHashTable.Add("ul", 119);
				TempHashTable.Add("/ul", 120);
                TempHashTable.Add("ur", 121);
				TempHashTable.Add("/ur", 122);
                TempHashTable.Add("p", 123);
                TempHashTable.Add("/p", 124);

				TempHashTable.Add("nbsp;", 125);
				CommandRegistry.TagList = TempHashTable;
			}
			StringBuilder S2 = new StringBuilder();

            // S may be a fragment of HTML-Text
            string fragment_0 = S;

            // remove comments <!-- and -->
            fragment_0 = RemoveBlock(fragment_0, "<!--", "-->");

            // remove <!doctype and next >
            fragment_0 = RemoveBlock(fragment_0, "<!doctype", ">");

            // remove <style ........ </style>
            fragment_0 = RemoveBlock(fragment_0, "<style", "</style>");

            // remove <script ........ </script>
            fragment_0 = RemoveBlock(fragment_0, "<script", "</script>");

            // remove <select ........ </select>
            fragment_0 = RemoveBlock(fragment_0, "<select", "</select>");

            // remove <textarea ........ </textarea>
            fragment_0 = RemoveBlock(fragment_0, "<textarea", "</textarea>");

            // remove <map ........ </map>
            fragment_0 = RemoveBlock(fragment_0, "<map", "</map>");

            // remove <form ........ </form>
            fragment_0 = RemoveBlock(fragment_0, "<form", "</form>");


            ImportConfig.SetImportTarget(1, "Nach form");
			// this StartPos is used to copy sections of the HTML doc to the output
			//   doc while removing the tags it doesn't need.
			int StartPos = 0;
			int ClosePos = fragment_0.IndexOf("<", StartPos);
			int CloseOfClosePos = 0;
			string tag = "";
			int PosCopyFrom = 0;

			while (ClosePos > -1)
			{

				CloseOfClosePos = fragment_0.IndexOf(">", ClosePos);
				if (CloseOfClosePos < 0)
					break;

				// who is the type of next tag
				tag = fragment_0.Substring(ClosePos, CloseOfClosePos - ClosePos + 1);

				// copy everything since last upto this point into new string
				string NotTag = fragment_0.Substring(PosCopyFrom, ClosePos - PosCopyFrom);
				NotTag = NotTag.Replace("\n\n", "\n");
				S2.Append(NotTag);

				// keep the original tag for the link extraction
				string dummyTag = tag;
				tag = tag.Replace("\n", " ");
				tag = tag.ToLower();
				ImportConfig.SetImportTarget(2, tag);


				// remove leading '<' and trailing '>'
				tag = tag.Substring(1, tag.Length - 2);

				int PosBlank = tag.IndexOf(" ");
				if (PosBlank > -1)
				{
					tag = tag.Substring(0, PosBlank);
				}

				object tagIndex = CommandRegistry.TagList[tag];

				// switch for various tags.
				switch (tagIndex == null ? -1 : (int)tagIndex)
				{
					case 0: tag = "<body>"; break;
					case 1: tag = "</body>"; break;
					case 2: tag = "<html>"; break;
					case 3: tag = "</html>"; break;
					case 4: tag = "<head>"; break;
					case 5: tag = "</head>"; break;
					case 6: tag = "<title>"; break;
					case 7: tag = "</title>"; break;
					case 8: tag = ""; break;
					case 9: tag = ""; break;
					case 10: tag = ""; break;
					case 11: tag = ""; break;
					case 12: tag = "<h1>"; break;
					case 13: tag = "</h1>"; break;
					case 14: tag = "<h2>"; break;
					case 15: tag = "</h2>"; break;
					case 16: tag = "<h3>"; break;
					case 17: tag = "</h3>"; break;
					case 18: tag = "<h4>"; break;
					case 19: tag = "</h4>"; break;
					case 20: tag = "<h5>"; break;
					case 21: tag = "</h5>"; break;

					case 22: tag = "------------------\n"; break;
					case 23: tag = ""; break;
					case 24: tag = ""; break;
					case 25: tag = ""; break;
					case 26: tag = ""; break;
					case 27: tag = ""; break;
					case 28: tag = ""; break;
					case 29: tag = "<center>"; break;
					case 30: tag = "</center>"; break;
					case 31: tag = ""; break;
					case 32: tag = ""; break;
					case 33: tag = ""; break;
					case 34: tag = ""; break;
					case 35: tag = "<spacer>"; break;
					case 36: tag = "</spacer>"; break;
					case 37: tag = ""; break;


					case 38://a
						// if href= present => pull the URL out
						int PosLinkHasHref = dummyTag.ToLower().IndexOf("href=");
						if (PosLinkHasHref > -1)
						{
							ImportConfig.SetImportTarget(3, dummyTag);
							string strLinkHref = HtmlConverter.ExtractHref(dummyTag);
							// the content of the link runs up to the closing </a>
							int PosClosingA = fragment_0.ToLower().IndexOf("</a>", CloseOfClosePos);
							if (PosClosingA < 0)
								PosClosingA = CloseOfClosePos + 1;
							string strLinkContent = fragment_0.Substring(CloseOfClosePos + 1, PosClosingA - CloseOfClosePos - 1);

							// remove all odd characters
							char[] chars = strLinkHref.ToCharArray();
							string cleanString = "";
							for (int i = 0; i < strLinkHref.Length; i++)
							{
								if (chars[i] < 256)
								{
									cleanString = cleanString + (chars[i].ToString());
								}
							}
							strLinkHref = cleanString;

							int iHashPos = 0;
							if (strLinkHref.Length > 0)
							{
								iHashPos = Links.IndexOfKey(strLinkHref);
							}
							else
							{
								iHashPos = Links.IndexOfKey(strLinkHref);
							}

							// prevent duplication of links
							if (iHashPos < 0)
							{
								// skip links around images, mail links and ftp files
								int PosImgMarker = strLinkContent.ToLower().IndexOf("<img");
								int PosIsMailTo = strLinkHref.ToLower().IndexOf("mailto");
								int PosFTPfile = strLinkHref.ToLower().IndexOf("ftp://");

								if ((PosImgMarker < 0) && (PosIsMailTo < 0) && (PosFTPfile < 0) && (strLinkContent.Length > 0))
								{
									// convert and escape the content before it becomes a list entry
									strLinkContent = HtmlConverter.ConvertHtml(strLinkContent, importType);
									strLinkContent = HtmlConverter.EscapeHtml(strLinkContent);
									ImportConfig.SetImportTarget(4, strLinkContent);

									// Remove white spaces
									while (strLinkContent.IndexOf("  ") > -1)
									{
										strLinkContent = strLinkContent.Replace("  ", " ");
									}

									Links.Add(strLinkHref, strLinkContent);

								}

							}
						}

						tag = "";
						break;

                    case 39: /* /a  */ tag = ""; break;
					case 40: /* b   */ tag = ""; break;
					case 41: /* /b  */ tag = ""; break;
					case 42: /* i   */ tag = ""; break;
					case 43: /* /i  */ tag = ""; break;
					case 44: /* div */ tag = "<div>"; break;
					case 45: /* /div*/ tag = "</div>"; break;
					case 46: /* span*/ tag = "<span>"; break;
					case 47: /* /span*/ tag = "</span>"; break;
					case 48: /* blockquote */ tag = ""; break;
					case 49: /* /blockquote*/ tag = ""; break;
					case 50: /* tt  */ tag = ""; break;
					case 51: /* /tt */ tag = ""; break;
					case 52: /* table */ tag = "<table>"; break;
					case 53: /* /table */ tag = "</table>"; break;
					case 54: /* iframe */ tag = "<iframe>"; break;
					case 55: /* /iframe */ tag = "</iframe>"; break;
					case 56: /* tbody */ tag = "<tbody>"; break;
					case 57: /* /tbody */ tag = "</tbody>"; break;
					case 58: /* td  */ tag = "<td>"; break;
					case 59: /* /td */ tag = "</td>"; break;
					case 60: /* tr  */ tag = "<tr>"; break;
					case 61: /* /tr */ tag = "</tr>"; break;
					case 62: /* br  */ tag = "\n"; break;
					case 63: /* li  */ tag = "\n"; break;
					case 64: /* /li */ tag = ""; break;
					case 65: tag = ""; break;
					case 66: tag = ""; break;
					case 67: tag = ""; break;
					case 68: tag = ""; break;
					case 69: tag = ""; break;
					case 70: tag = ""; break;
					case 71: tag = ""; break;
					case 72: tag = ""; break;
					case 73: tag = ""; break;
					case 74: tag = ""; break;
					case 75: tag = ""; break;
					case 76: tag = ""; break;
					case 77: tag = ""; break;
					case 78: tag = ""; break;
					case 79: tag = ""; break;
					case 80: tag = ""; break;
					case 81: tag = ""; break;
					case 82: tag = ""; break;
					case 83: tag = ""; break;
					case 84: tag = ""; break;
					case 85: tag = ""; break;
					case 86: tag = ""; break;
					case 87: tag = ""; break;
					case 88: tag = ""; break;
					case 89: tag = ""; break;
					case 90: tag = ""; break;
					case 91: tag = ""; break;
					case 92: tag = ""; break;
					case 93: tag = ""; break;
					case 94: tag = ""; break;
					case 95: tag = ""; break;
					case 96: tag = ""; break;
					case 97: tag = ""; break;
					case 98: tag = ""; break;
					case 99: tag = ""; break;
					case 100: tag = ""; break;
					case 101: tag = ""; break;
					case 102: tag = ""; break;
					case 103: tag = ""; break;
					case 104: tag = ""; break;
					case 105: tag = ""; break;
					case 106: tag = ""; break;
					case 107: tag = ""; break;
					case 108: tag = ""; break;
					case 109: tag = ""; break;
					case 110: tag = ""; break;
					case 111: tag = ""; break;
					case 112: tag = ""; break;
					case 113: tag = ""; break;
					case 114: tag = ""; break;
					case 115: tag = ""; break;
					case 116: tag = ""; break;
					case 117: tag = ""; break;
					case 118: tag = ""; break;
					case 119: tag = ""; break;
					case 120: tag = ""; break;

                    case 121: tag = ""; break;

                    case 122: tag = ""; break;

                    case 123: 
                        tag = "\n"; 
                        if (importType == 2)
                            tag = "<p>"; 
                        break;
                    case 124: tag = "";     
                        if (importType == 2)
                            tag = "</p>"; 
                        break;
                    case 125: tag = " "; break;             // change to empty

					default:
					{ Console.WriteLine("Not a Known tag (" + HtmlImportForm.AddedRecords + "):" + tag); tag = "<" + tag + ">"; break; }
				}

				if (tag.ToString().Length > 0)
				{
					S2.Append(tag);
				}

				PosCopyFrom = CloseOfClosePos + 1;
				StartPos = PosCopyFrom;

				ClosePos = fragment_0.IndexOf("<", StartPos);
			}

			// Copy last part ..
			S2.Append(fragment_0.Substring(PosCopyFrom));

			// create the new text block of string to return
			string S3 = S2.ToString();

			int TighteningIndex = 0;
            OpenTags.Clear();
            BalanceTags(ref S3, ref TighteningIndex, "");
            S3 = (HtmlConverter.UnescapeHtml(S3));

			ImportConfig.SetImportTarget(5, "Check the content");
			S3 = HtmlConverter.NormalizeTextNodes(S3);
			S3 = S3.Replace("\n\n", "\n");
			return S3;
		}

        /// <summary>
		/// Escapes the text left between the tags so that it is not misread as markup by the XML parser.
		/// </summary>
		/// <param name="strInputXMLisolated"></param>
		/// <returns></returns>
		public static string NormalizeTextNodes(string strInputXMLisolated)
		{
			string outS = "";

			char[] charA = new char[] { ' ', '\n', '\t' };
			int PosCopyFrom = 0;
			int ClosePos = strInputXMLisolated.IndexOf(">", PosCopyFrom);
			int CloseOfClosePos = 0;

			// find all text between the tags within the xml content
			while (ClosePos > -1)
			{

				CloseOfClosePos = strInputXMLisolated.IndexOf("<", ClosePos);

				//as long as not last entry in line 
				if (CloseOfClosePos > -1)
				{
					// extract any remaining text mixed in with the tags
					outS = strInputXMLisolated.Substring(ClosePos + 1, CloseOfClosePos - ClosePos - 1);

					int LengthIn = outS.Length;

					string s1 = outS.TrimStart(charA);

					// do not copy anything that is not required
					if (s1.Length == 0)
					{
						outS = System.String.Empty;
					}

					// Remove double carriage return
					outS = outS.Replace("\n\n", "\n");

					// Do not trim the end!! This removed blank between td tags.

					//Escape the text for XML
					outS = HtmlConverter.EscapeHtml(outS);

					int LengthOut = outS.Length;

					strInputXMLisolated = strInputXMLisolated.Substring(0, ClosePos + 1) + outS + strInputXMLisolated.Substring(CloseOfClosePos);

					// new copy position - skip (with the adjusted length) forward the existing text and the tag
					PosCopyFrom = CloseOfClosePos + 1 + LengthOut - LengthIn;

					// if the next entry is the last entry in the doc
					if (PosCopyFrom >= strInputXMLisolated.Length)
					{
						ClosePos = -1;
					}
					else
					{
						ClosePos = strInputXMLisolated.IndexOf(">", PosCopyFrom);
					}
				}
				else
				{
					ClosePos = -1;
				}
			}

			return strInputXMLisolated;
		}

        /// <summary>
		/// Brings the close tags into the order of the open tags; close tags without a matching open tag are removed.
		/// </summary>
		/// <param name="strInputXML">The markup to balance</param>
		/// <param name="StartPos">Position from which the markup is scanned</param>
		/// <param name="g">tag</param>
		/// <returns>true if the markup was changed</returns>
        public static bool BalanceTags(ref string strInputXML, ref int StartPos, string g)
        {
            //Set a flag to note if any changes were made
            bool FirstLoop = false;
            string dummyTag = "";
            string strNameOnly = "";

            // find the next tag
            int CloseStartPos = strInputXML.IndexOf("<", StartPos);

            int OpenOfOpenTagPos = 0;
            int CloseOfOpenTagPos = 0;

            while (CloseStartPos > -1)
            {
                OpenOfOpenTagPos = CloseStartPos;
                CloseOfOpenTagPos = strInputXML.IndexOf(">", CloseStartPos);
                if (CloseOfOpenTagPos < 0)
                    break;

                // the tag without leading '<' and trailing '>'
                dummyTag = strInputXML.Substring(CloseStartPos + 1, CloseOfOpenTagPos - CloseStartPos - 1);
                dummyTag = dummyTag.ToLower();

                // It's a close tag
                if (dummyTag.IndexOf("/") == 0)
                {

                    ImportConfig.SetImportTarget(7, dummyTag);

                    // found a closing tag => compare with the last open tags

                    // remove leading '/'
                    strNameOnly = dummyTag.Substring(1);

                    string[] parts0;
                    string[] parts1;

                    string delimStr = ";;";
                    char[] delimiter = delimStr.ToCharArray();
                    

                    // there are open tags
                    if (OpenTags.Count > 0)
                    {
                        parts0 = OpenTags[OpenTags.Count - 1].ToString().Split(delimiter);
                    }
                    // no open tag
                    else
                    {
                        parts0 = delimStr.Split(delimiter);
                    }

                    // last open tag == close tag => OK => remove entry
                    if (strNameOnly == parts0[0])
                    {
                        OpenTags.RemoveAt(OpenTags.Count - 1);

                        // and continue search for next close tag
                        StartPos = CloseOfOpenTagPos + 1;
                    }
                    else if (OpenTags.Count > 1)
                    {
                        // before last open tag == close tag => correct order of open and close tags
                        parts1 = OpenTags[OpenTags.Count - 2].ToString().Split(delimiter);

                        if (strNameOnly == parts1[0])
                        {
                            OpenTags.RemoveAt(OpenTags.Count - 1);
                            OpenTags.RemoveAt(OpenTags.Count - 1);

                            // and continue search for next close tag
                            StartPos = CloseOfOpenTagPos + 1;
                            FirstLoop = true;

                            // insert the missing close tag of the last open tag
                            strInputXML = strInputXML.Substring(0, OpenOfOpenTagPos) + "</" + parts0[0] + ">" + strInputXML.Substring(OpenOfOpenTagPos);
                            StartPos = StartPos + (parts0[0].Length + 3);
                        }
                        else
                        {
                            // order of open and close tags == bad => remove close tag
                            strInputXML = strInputXML.Substring(0, OpenOfOpenTagPos) + strInputXML.Substring(CloseOfOpenTagPos + 1);

                            // search again at same position
                            FirstLoop = true;
                        }
                    }
                    else
                    {
                        // no matching open tag => remove close tag
                        strInputXML = strInputXML.Substring(0, OpenOfOpenTagPos) + strInputXML.Substring(CloseOfOpenTagPos + 1);

                        // search again at same position
                        FirstLoop = true;
                    }
                }
                // It's an open tag
                else
                {
                    // set it as current open tag
                    strNameOnly = dummyTag;
                    StartPos = CloseOfOpenTagPos + 1;

                    OpenTags.Add(strNameOnly.Trim() + ";" + OpenOfOpenTagPos + ";" + CloseOfOpenTagPos);
                }

                CloseStartPos = strInputXML.IndexOf("<", StartPos);
            }
            return FirstLoop;
        }

        /// <summary>
		/// STRING REPLACEMENT ROUTINES
		///
		/// strip elements from inside strings (Like tags from between <table></table> tags)
		/// </summary>
		public static bool RemoveEmptyElements(ref string S)
		{
			bool buildingStringIsDirty = false;

			for (int times = 4, ii = 0; ii < times; ii++)
			{
				int Occurances = S.Length;
				S = S.Replace("<td></td>", "");
				int Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<td></td>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}

				Occurances = S.Length;
				S = S.Replace("<span></span>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<span></span>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}

				Occurances = S.Length;
				S = S.Replace("<p></p>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<p></p>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}
				Occurances = S.Length;
				S = S.Replace("<spacer></spacer>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<spacer></spacer>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}
				Occurances = S.Length;
				S = S.Replace("<div></div>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<div></div>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}

				Occurances = S.Length;
				S = S.Replace("<tr></tr>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<tr></tr>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}
				Occurances = S.Length;
				S = S.Replace("<tbody></tbody>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<tbody></tbody>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}

				Occurances = S.Length;
				S = S.Replace("<table></table>", "");
				Occurances2 = S.Length;
				while (Occurances != Occurances2)
				{
					Occurances = S.Length;
					S = S.Replace("<table></table>", "");
					Occurances2 = S.Length;
					buildingStringIsDirty = true;
				}
			}
			return buildingStringIsDirty;
		}
        /// <summary>
		/// Creates the string for the Import properties Tag of the document format
		/// </summary>
		/// <param name="ImportFile"></param>
		/// <param name="ImportApp"></param>
		/// <returns></returns>
		/// <remarks>
		/// Do not issue this start tag if properties are turned off
		/// </remarks>
		public static string BuildImportProperties(string ImportFile, string ImportApp)
		{
			string aString = "";

			if (ImportConfig.IsAutoSave == true)
			{
				aString = aString + "<G10_Properties>";

				aString = aString + "<g10_Import_File>" + HtmlConverter.EscapeHtml(ImportFile) + "</g10_Import_File>";
				aString = aString + "<g10_Import_Application>" + ImportApp + "</g10_Import_Application>";
				aString = aString + "<g10_Import_Date>" + System.DateTime.Now.ToString("yyyyMMdd HHmm") + "</g10_Import_Date>";
				aString = aString + "</G10_Properties>";
			}
			return aString;
		}
        /// <summary>
		/// Used to insert the import properties into the document begin tag
		/// </summary>
		/// <param name="strInputXML">The original Document</param>
		/// <param name="strPropertiesIN">The properties</param>
		/// <param name="strBeginTag">The location</param>
		/// <returns></returns>
		public static string InsertAfterMarker(string strInputXML, string strPropertiesIN, string strBeginTag)
		{
			if (ImportConfig.IsAutoSave == true)
			{
				int iBeginTag = strInputXML.IndexOf(strBeginTag);
				if (iBeginTag > -1)
				{
					strInputXML = strInputXML.Substring(0, iBeginTag + strBeginTag.Length) + strPropertiesIN + strInputXML.Substring(iBeginTag + strBeginTag.Length);
				}
			}
			return strInputXML;
		}

        
		

		/// <summary>
		/// Clean a string that is part of the HTML content - eliminate the symbols known to cause trouble going to XML
		/// </summary>
		/// <param name="strInputHTMLorXML"></param>
		/// <returns></returns>
		public static string EscapeHtml(string strInputHTMLorXML)
		{
			string strReturnString = strInputHTMLorXML;

			// Characters in string that will break XML parser
			char a = (char)11;
			char b = (char)14;
			char c = (char)31;
			char d = (char)21;
			char e = (char)2;
			char f = (char)1;
			char g = (char)7;
			char h = (char)13;
			char i = (char)12;
            strReturnString = strReturnString.Replace("&", "&amp;");
            strReturnString = strReturnString.Replace("<", "&lt;");
            strReturnString = strReturnString.Replace(">", "&gt;");
            strReturnString = strReturnString.Replace("'", "&apos;");
            strReturnString = strReturnString.Replace("\"", "&quot;");
			
			strReturnString = strReturnString.Replace(a.ToString(), "\n");
			strReturnString = strReturnString.Replace(b.ToString(), "");
			strReturnString = strReturnString.Replace(c.ToString(), "");
			strReturnString = strReturnString.Replace(d.ToString(), "");
			strReturnString = strReturnString.Replace(e.ToString(), "");
			strReturnString = strReturnString.Replace(f.ToString(), "");
			strReturnString = strReturnString.Replace(g.ToString(), "");
			strReturnString = strReturnString.Replace(h.ToString(), "");
			strReturnString = strReturnString.Replace(i.ToString(), "");
			return strReturnString;
		}

        /// <summary>
		/// Turns the known entities back into characters
		/// </summary>
		/// <param name="strInputXML"></param>
		/// <returns></returns>
		public static string UnescapeHtml(string strInputXML)
		{
			string strReturnString = strInputXML;
			strReturnString = strReturnString.Replace("&nbsp;", " ");
			strReturnString = strReturnString.Replace("&apos;", "\'");
			strReturnString = strReturnString.Replace("&quot;", "\"");
			strReturnString = strReturnString.Replace("&auml;", "ä");
			strReturnString = strReturnString.Replace("&uuml;", "ü");
			strReturnString = strReturnString.Replace("&ouml;", "ö");
			strReturnString = strReturnString.Replace("&Auml;", "Ä");
			strReturnString = strReturnString.Replace("&Uuml;", "Ü");
			strReturnString = strReturnString.Replace("&Ouml;", "Ö");
			strReturnString = strReturnString.Replace("&szlig;", "ß");
			strReturnString = strReturnString.Replace("&amp;", "&");
			return strReturnString;
		}
		/// <summary>
		/// Validate output XML before writing to disk
		/// </summary>
		/// <param name="strXML"></param>
		/// <returns></returns>
		public static bool IsValidXml(string strXML)
		{
			bool returnstatus = false;
			XmlDocument XMLdocvalidate = new XmlDocument();
			XMLdocvalidate.XmlResolver = null;
			try
			{
				XMLdocvalidate.LoadXml(strXML);
				returnstatus = true;
			}
			catch (Exception ee)
			{
				returnstatus = false;
				ImportConfig.ImportMsg.Append("\n" + ee.Message.ToString() + "\n");
				return false;
			}
			return returnstatus;
		}
		/// <summary>
		/// DOS codepage cleanup
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public static string ReplaceSpecialChars(string i)
		{
			string o = "";
			int c = 0;
			char[] chars = i.ToCharArray();
			for (int index = 0; index < chars.Length; index++)
			{
				c = chars[index];
				if (c > 256) { chars[index] = ' '; }

				if (c == 160) { chars[index] = ' '; }		//\xA0 is a space (" ")

				if (c == 37) { chars[index] = ' '; }
				o = o + chars[index].ToString();
			}
			return o;
		}

        /// <summary>
        /// Builds a regular expression that matches the text in any letter case
        /// </summary>
        public static string ToCaseInsensitivePattern(string text)
        {
            string pattern = "";
            for (int index = 0; index < text.Length; index++)
            {
                char current = text[index];
                char lower = char.ToLower(current);
                char upper = char.ToUpper(current);
                if (upper == lower)
                {
                    pattern = pattern + current;
                }
                else
                {
                    pattern = pattern + "[" + lower + upper + "]";
                }
            }
            return pattern;
        }

        public static string RemoveBlock(string input, string startingTag, string closingTag)
        {
            string strRegExp = ToCaseInsensitivePattern(startingTag);
            string strRegExpEnd = ToCaseInsensitivePattern(closingTag);

            string output = Regex.Replace(input, strRegExp + "((.|\n)*?)" + strRegExpEnd, "");

            return output;
        }
	}
}
