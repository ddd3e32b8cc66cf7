using System;
using System.Diagnostics;
using System.IO;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Import of PDF files (button "PDF" of the import console, *.pdf in the file system import). The PDF converter
	/// named in Settings.PdfConverterPath/PdfConverterExe (an outside program) writes the text of the file into
	/// ImportConfig.OutputDirectory, which is imported as a text document (doctype 9) under the PDF's name.
	/// </summary>
	public class PdfImportForm : XmlFileReader
	{
		public PdfImportForm() : base("PdfImportForm", "PDF Import", "PDF-File (*.pdf)|*.pdf", "pdf")
		{
		}

		/// <summary>
		/// Converts one PDF file to text and sends it to the server; the answer is left in ImportConfig.LastError.
		/// Returns the error, "" if none.
		/// </summary>
		public override string ImportFile(string fileName)
		{
			string converter = DalbeLia.SearchServer.Settings.PdfConverterPath + DalbeLia.SearchServer.Settings.PdfConverterExe;
			if (!File.Exists(converter))
			{
				return "PDF converter not found: " + converter;
			}
			string textFile = ImportConfig.OutputDirectory + Path.GetFileNameWithoutExtension(fileName) + ".txt";
			try
			{
				Process conversion = Process.Start(converter, "\"" + fileName + "\" \"" + textFile + "\"");
				conversion.WaitForExit();
				if (!File.Exists(textFile))
				{
					return "PDF converter wrote no text: " + textFile;
				}
				string text = "<Text type=\"9\"><TheText>" + HtmlConverter.EscapeHtml(ImportHelpers.ReadFileText(textFile)) + "</TheText></Text>";
				string request = ImportConfig.InsertDataStart + ImportConfig.BuildInsertXml(fileName, 9, "", "") + text + ImportConfig.InsertDataEnd;
				ServerClient.ClearQuestionParameters();
				ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + request + ImportConfig.XmlFooter);
				ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
				ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
				File.Delete(textFile);
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return "";
		}
	}
}
