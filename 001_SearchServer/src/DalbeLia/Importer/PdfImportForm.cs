using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Import of PDF files (button "PDF" of the import console, *.pdf in the file system import). The PDF converter
	/// named in Settings.PdfConverterPath/PdfConverterExe (an outside program) writes the text of the file into
	/// ImportConfig.OutputDirectory, which is imported as a text document (doctype 9) under the PDF's name.
	/// </summary>
	public class PdfImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.OpenFileDialog fdlPDF;

		public PdfImportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.fdlPDF = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.txtDBName.Location = new System.Drawing.Point(8, 8);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new System.Drawing.Size(360, 20);
			this.txtDBName.TabIndex = 0;
			this.cmdFiledia.Location = new System.Drawing.Point(376, 6);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(96, 24);
			this.cmdFiledia.TabIndex = 1;
			this.cmdFiledia.Text = "Browse...";
			this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
			this.cmdImport.Location = new System.Drawing.Point(376, 36);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(96, 24);
			this.cmdImport.TabIndex = 2;
			this.cmdImport.Text = "Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.rtBox.Location = new System.Drawing.Point(8, 68);
			this.rtBox.Name = "rtBox";
			this.rtBox.Size = new System.Drawing.Size(464, 200);
			this.rtBox.TabIndex = 3;
			this.rtBox.Text = "";
			this.fdlPDF.Filter = "PDF-File (*.pdf)|*.pdf";
			this.fdlPDF.Multiselect = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 276);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.rtBox);
			this.Name = "PdfImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PDF Import";
			this.ResumeLayout(false);
		}

		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{
			ImportConfig.Attributes.Clear();
			fdlPDF.InitialDirectory = ImportConfig.WorkingDirectory + "pdf";
			fdlPDF.ShowDialog();
			for (int i = 0; i < fdlPDF.FileNames.Length; i++)
			{
				ImportConfig.Attributes.Add(i, fdlPDF.FileNames[i]);
			}
			txtDBName.Text = ImportConfig.Attributes.Count == 1 ? fdlPDF.FileName : "Multiselect !! ";
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			rtBox.Text = "";
			for (int i = 0; i < ImportConfig.Attributes.Count; i++)
			{
				string file = ImportConfig.Attributes.GetByIndex(i).ToString();
				string error = ImportFile(file);
				rtBox.AppendText(file + (error.Length > 0 ? ": " + error : ": imported") + "\n");
			}
			ImportConfig.Attributes.Clear();
			txtDBName.Text = "";
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Converts one PDF file to text and sends it to the server; the answer is left in ImportConfig.LastError.
		/// Returns the error, "" if none.
		/// </summary>
		public string ImportFile(string fileName)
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
