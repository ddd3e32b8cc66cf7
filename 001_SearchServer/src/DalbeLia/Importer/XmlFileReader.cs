using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Import of XML files (button "XML" of the import console, *.xml in the file system import): each file is
	/// one document of doctype 0, its root element under the InsertDefaultProps of the Property Editor.
	/// </summary>
	public class XmlFileReader : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.OpenFileDialog fdlXML;

		private string subFolder;

		public XmlFileReader() : this("XmlFileReader", "XML Import", "XML-File (*.xml)|*.xml", "xml")
		{
		}

		/// <summary>
		/// The same dialog for the other file importers of the console (ImportForm, PdfImportForm).
		/// </summary>
		protected XmlFileReader(string name, string title, string filter, string folder)
		{
			InitializeComponent();
			this.Name = name;
			this.Text = title;
			this.fdlXML.Filter = filter;
			subFolder = folder;
		}

		private void InitializeComponent()
		{
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.fdlXML = new System.Windows.Forms.OpenFileDialog();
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
			this.fdlXML.Multiselect = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 276);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.rtBox);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{
			ImportConfig.Attributes.Clear();
			fdlXML.InitialDirectory = ImportConfig.WorkingDirectory + subFolder;
			fdlXML.ShowDialog();
			for (int i = 0; i < fdlXML.FileNames.Length; i++)
			{
				ImportConfig.Attributes.Add(i, fdlXML.FileNames[i]);
			}
			txtDBName.Text = ImportConfig.Attributes.Count == 1 ? fdlXML.FileName : "Multiselect !! ";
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
		/// Sends one XML file to the server; the server's answer is left in ImportConfig.LastError. Returns the error, "" if none.
		/// </summary>
		public virtual string ImportFile(string fileName)
		{
			try
			{
				string fileXml = ImportHelpers.ReadFileText(fileName);
				int declarationEnd = fileXml.IndexOf("?>");
				if (declarationEnd > 0)
				{
					fileXml = fileXml.Substring(declarationEnd + 2);
				}
				string request = ImportConfig.InsertDataStart + ImportConfig.BuildInsertXml(fileName, 0, "", "") + fileXml + ImportConfig.InsertDataEnd;
				request = ImportConfig.XmlHeader + request + ImportConfig.XmlFooter;
				if (!HtmlConverter.IsValidXml(request))
				{
					return "XML-Check: FAILED";
				}
				ServerClient.ClearQuestionParameters();
				ServerClient.AddQuestionParameter("xml", request);
				ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
				ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return "";
		}
	}
}
