/*
 * Drives Word through COM to walk an open document and turn its text into markup: plain text
 * becomes Line elements and tables become dtable blocks. OpenDocument loads and activates the
 * file. ReadSelectionText or ReadRangeMarkup then reads the next stretch and hands off to
 * BuildTableMarkup when the selection touches a table; that method steps through cells with
 * AdvanceSelection. All of them move the application's shared Selection, and each reports through
 * endReached whether the selection end has met the story length.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Reflection;

namespace DalbeLia.Importer 
{
	public class WordDocumentHelper
	{
		/// <summary>
		/// Counts the tables handled in row mode and serves as the 1-based Tables.Item index, so a
		/// counter starting at 0 reads table 1 first.
		/// </summary>
		public static int CurrentTableIndex;

	    public static Word.Document OpenDocument(string path, Word.ApplicationClass wordApp)
	    {
	        object fileName = path;
	        object readOnly = false;
	        object visible = true;
	        object myMissing = Missing.Value;
	        // The application is hidden and minimized, while Open gets ReadOnly false and Visible
	        // true as its third and twelfth arguments.
	        wordApp.Visible = false;
	        wordApp.WindowState = Word.WdWindowState.wdWindowStateMinimize;
	        Word.Document dc = wordApp.Documents.Open(ref fileName, ref myMissing, ref readOnly, ref myMissing, 
	            ref myMissing, ref myMissing, ref myMissing, ref myMissing, ref myMissing, 
	            ref myMissing, ref myMissing, ref visible);
	        // Activate makes this the active document, which the readers reach through
	        // wa.Selection and ActiveDocument.
	        dc.Activate();
	        return dc;
	    }

	    public static void CloseDocument(Word.Document document)
	    {
	        // Passing Missing leaves SaveChanges, OriginalFormat and RouteDocument at Word's
	        // defaults.
	        object saveChanges = Missing.Value;
	        object originalFormat = Missing.Value;
	        object routeDocument = Missing.Value;
	        document.Close(ref saveChanges, ref originalFormat, ref routeDocument);
	    }

	    public static string ReadSelectionText(Word.ApplicationClass wa, out bool endReached)
	    {
	        object unit = Convert.ToInt16(3);
	        object count = Convert.ToInt16(1);
	        object extend = Convert.ToInt16(1);
	        object loc = "";
	        endReached = false;
	        wa.Selection.GoTo(ref unit, ref count, ref extend, ref loc);
	        wa.Selection.Find.ClearFormatting();
	        wa.Selection.Find.Text = "";
	        wa.Selection.Find.Replacement.Text = "";
	        wa.Selection.Find.Forward = true;
	        wa.Selection.Find.Wrap = Word.WdFindWrap.wdFindContinue;
	        wa.Selection.Find.Format = false;
	        wa.Selection.Find.MatchCase = false;
	        wa.Selection.Find.MatchWholeWord = false;
	        wa.Selection.Find.MatchWildcards = false;
	        wa.Selection.Find.MatchSoundsLike = false;
	        wa.Selection.Find.MatchAllWordForms = false;
	        object unit2 = Convert.ToInt16(5);
	        object extend2 = Convert.ToInt16(1);
	        wa.Selection.EndKey(ref unit2, ref extend2);
	        string text = "";
	        try
	        {
	            // If reading Text fails, the call returns an empty string with endReached still
	            // false.
	            text = wa.Selection.Text;
	        }
	        catch
	        {
	            return "";
	        }
	        int storyLength = wa.Selection.StoryLength;
	        int end = wa.Selection.End;
	        int count2 = wa.Selection.Tables.Count;
	        if (storyLength == end)
	        {
	            endReached = true;
	        }
	        // When the selection contains a table, BuildTableMarkup reassigns endReached;
	        // otherwise the last character is dropped before escaping.
	        text = count2 != 0 ? BuildTableMarkup(text, wa, out endReached) : "<Line>" + HtmlConverter.EscapeHtml(text.Substring(0, text.Length - 1)) + "</Line>\n";
	        return text;
	    }

	    public static string BuildTableMarkup(string text, Word.ApplicationClass wordApp, out bool endReached)
		{
			string text2 = "<WordTable type=\"3\"><tr>";
			bool tableDone = false;
			endReached = false;
			bool flag = true;
			Word.Selection selection = null;
			// Two trailing characters are dropped from the first selection's text; the cell texts
			// below get the same trim.
			text = HtmlConverter.EscapeHtml(text.Substring(0, text.Length - 2));
			// Without TableAsRows the output is HTML-like rows of td cells; with it, the table tag
			// carries its column and row counts and each row is a Row of tab-separated cells.
			if (!DocReader.TableAsRows)
			{
				text2 = "<dtable type=\"3\"><tr>" + text;
			}
			else
			{
				WordDocumentHelper.CurrentTableIndex++;
				text2 = "<dtable type=\"3\" Cols=\"" + ((Word._Document)wordApp.ActiveDocument).Tables.Item(WordDocumentHelper.CurrentTableIndex).Columns.Count + "\" Rows=\"" + ((Word._Document)wordApp.ActiveDocument).Tables.Item(WordDocumentHelper.CurrentTableIndex).Rows.Count + "\">\n";
				text2 = text2 + "<Row>" + text;
			}
			while (!tableDone && !endReached)
			{
				selection = AdvanceSelection(wordApp, out endReached);

                // A selection in one table with no rows and no columns is taken as a row end. The
                // row is closed unless the end was reached, and flag records that no row is open.
                if (selection.Tables.Count == 1)
                {
                    if (selection.Rows.Count == 0)
                    {
                        if (selection.Columns.Count == 0)
                        {
                            if (!endReached)
                            {
                                if (!DocReader.TableAsRows)
                                {
                                    text2 += "</tr>\n";
                                }
                                else
                                {
                                    text2 += "</Row>\n";
                                }
                                flag = false;
                            }
                        }
                    }

                }
                if (selection.Tables.Count == 1)
				{
					// A selection of one row and one column is a cell, and a closed row is
					// reopened first. Texts under two characters become an empty cell; otherwise
					// tabs are removed. For example, "ab" plus two end characters (length 4)
					// becomes "<td>ab</td>", or "\tab" in row mode.
					if (selection.Rows.Count == 1)
					{
						if (selection.Columns.Count == 1)
						{
							if (!flag)
							{
								if (!DocReader.TableAsRows)
								{
									text2 += "<tr>";
								}
								else
								{
									text2 += "<Row>";
								}
								flag = true;
							}
							if (!DocReader.TableAsRows)
							{
								if (selection.Text.Length < 2)
								{
									text2 += "<td></td>";
								}
								else
								{
									string text3 = selection.Text.Substring(0, selection.Text.Length - 2);
									text3 = text3.Replace("\t", "");
									text2 = text2 + "<td>" + HtmlConverter.EscapeHtml(text3) + "</td>";
								}
							}
							else if (selection.Text.Length < 2)
							{
								text2 += "\t";
							}
							else
							{
								string text4 = selection.Text.Substring(0, selection.Text.Length - 2);
								text4 = text4.Replace("\t", "");
								text2 = text2 + "\t" + HtmlConverter.EscapeHtml(text4);
							}
						}
					}
				}
				// The loop ends once the selection is outside every table, or when
				// AdvanceSelection sets endReached.
				if (selection.Tables.Count == 0 && selection.Rows.Count == 0 && selection.Columns.Count == 0)
				{
					tableDone = true;
				}
			}
			text2 += "</dtable>";
			// The selection that stopped the loop is the text after the table; it is emitted as a
			// Line without its last character.
			text2 = text2 + "<Line>" + HtmlConverter.EscapeHtml(selection.Text.Substring(0, selection.Text.Length - 1)) + "</Line>";
			return text2;
		}

		public static string ReadRangeMarkup(Word.ApplicationClass wa, out bool endReached)
		{
			endReached = false;
			object count = Convert.ToInt16(1);
			object extend = Convert.ToInt16(1);
			object count2 = Convert.ToInt16(0);
			// Unlike ReadSelectionText, this moves right from the current position instead of
			// calling GoTo, and it checks for the story end before reading the text.
			wa.Selection.MoveRight(ref extend, ref count, ref count2);
			wa.Selection.Find.ClearFormatting();
			wa.Selection.Find.Text = "";
			wa.Selection.Find.Replacement.Text = "";
			wa.Selection.Find.Forward = true;
			wa.Selection.Find.Wrap = Word.WdFindWrap.wdFindContinue;
			wa.Selection.Find.Format = false;
			wa.Selection.Find.MatchCase = false;
			wa.Selection.Find.MatchWholeWord = false;
			wa.Selection.Find.MatchWildcards = false;
			wa.Selection.Find.MatchSoundsLike = false;
			wa.Selection.Find.MatchAllWordForms = false;
			object unit = Convert.ToInt16(5);
			object extend2 = Convert.ToInt16(1);
			wa.Selection.EndKey(ref unit, ref extend2);
			int storyLength = wa.Selection.StoryLength;
			int end = wa.Selection.End;
			if (storyLength == end)
			{
				endReached = true;
			}
			int count3 = wa.Selection.Tables.Count;
			string text = "";
			try
			{
				text = wa.Selection.Text;
			}
			catch
			{
				return "";
			}
			// Plain text loses its last character only when that character is "\n"; otherwise the
			// whole text is escaped.
			text = count3 != 0 ? BuildTableMarkup(text, wa, out endReached) : ((text.Substring(text.Length - 1, 1) != "\n") ? ("<Line>" + HtmlConverter.EscapeHtml(text) + "</Line>\n") : ("<Line>" + HtmlConverter.EscapeHtml(text.Substring(0, text.Length - 1)) + "</Line>\n"));
			return text;
		}

		public static Word.Selection AdvanceSelection(Word.ApplicationClass wa, out bool endReached)
		{
			endReached = false;
			object count = Convert.ToInt16(1);
			object extend = Convert.ToInt16(1);
			object count2 = Convert.ToInt16(0);
			// MoveRight returns how many units it moved, so 0 means it could go no further and
			// sets endReached; the EndKey check below can set it too.
			int num = wa.Selection.MoveRight(ref extend, ref count, ref count2);
			if (num == 0)
			{
				endReached = true;
			}
			wa.Selection.Find.ClearFormatting();
			wa.Selection.Find.Text = "";
			wa.Selection.Find.Replacement.Text = "";
			wa.Selection.Find.Forward = true;
			wa.Selection.Find.Wrap = Word.WdFindWrap.wdFindContinue;
			wa.Selection.Find.Format = false;
			wa.Selection.Find.MatchCase = false;
			wa.Selection.Find.MatchWholeWord = false;
			wa.Selection.Find.MatchWildcards = false;
			wa.Selection.Find.MatchSoundsLike = false;
			wa.Selection.Find.MatchAllWordForms = false;
			object unit = Convert.ToInt16(5);
			object extend2 = Convert.ToInt16(1);
			wa.Selection.EndKey(ref unit, ref extend2);
			int storyLength = wa.Selection.StoryLength;
			int end = wa.Selection.End;
			if (storyLength == end)
			{
				endReached = true;
			}
			// The application's Selection itself is returned, and BuildTableMarkup then inspects
			// its Tables, Rows and Columns counts.
			return wa.Selection;
		}
	}
}
