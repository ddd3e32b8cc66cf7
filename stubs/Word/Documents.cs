// Stand-in for Word.Documents of the Word type library interop: Open reads the paragraphs and
// tables of a Word Open XML (.docx) file through DocumentFormat.OpenXml.
using System.Collections;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Word
{
	public class Documents
	{
		private ApplicationClass application;

		internal Documents(ApplicationClass application)
		{
			this.application = application;
		}

		// Only FileName is used; the other arguments of Word's Open are taken and ignored.
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
			ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
			ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
			ref object Format, ref object Encoding, ref object Visible)
		{
			Document document = new Document(application);
			using (WordprocessingDocument file = WordprocessingDocument.Open(FileName.ToString(), false))
			{
				AddBlocks(document, file.MainDocumentPart.Document.Body);
			}
			// Word's story always ends with a paragraph mark, also after a closing table.
			if (document.units.Count == 0 || ((StoryUnit)document.units[document.units.Count - 1]).Table > 0)
			{
				document.Add(new StoryUnit("\r", 0, false));
			}
			application.Activate(document);
			return document;
		}

		private static void AddBlocks(Document document, OpenXmlElement parent)
		{
			foreach (OpenXmlElement element in parent.ChildElements)
			{
				if (element is W.Paragraph)
				{
					document.Add(new StoryUnit(ParagraphText(element) + "\r", 0, false));
				}
				else if (element is W.Table)
				{
					AddTable(document, (W.Table)element);
				}
				else if (!(element is W.SectionProperties))
				{
					AddBlocks(document, element);
				}
			}
		}

		// A cell is its text and the end-of-cell mark "\r\a"; each row closes with the end-of-row mark.
		private static void AddTable(Document document, W.Table element)
		{
			Table table = new Table();
			document.tables.Add(table);
			int tableNumber = document.tables.Count;
			foreach (W.TableRow row in element.Elements<W.TableRow>())
			{
				int cells = 0;
				foreach (W.TableCell cell in row.Elements<W.TableCell>())
				{
					string text = "";
					foreach (W.Paragraph paragraph in cell.Descendants<W.Paragraph>())
					{
						text += (text.Length > 0 ? "\r" : "") + ParagraphText(paragraph);
					}
					document.Add(new StoryUnit(text + "\r\a", tableNumber, true));
					cells++;
				}
				document.Add(new StoryUnit("\r\a", tableNumber, false));
				table.Rows.Count++;
				if (cells > table.Columns.Count)
				{
					table.Columns.Count = cells;
				}
			}
		}

		private static string ParagraphText(OpenXmlElement paragraph)
		{
			string text = "";
			foreach (OpenXmlElement element in paragraph.Descendants())
			{
				if (element is W.Text)
				{
					text += element.InnerText;
				}
				else if (element is W.TabChar)
				{
					text += "\t";
				}
				else if (element is W.Break || element is W.CarriageReturn)
				{
					text += "\n";
				}
			}
			return text;
		}
	}
}
