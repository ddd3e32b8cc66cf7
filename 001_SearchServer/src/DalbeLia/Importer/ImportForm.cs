using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Import of program sources (button "Programm Quellen" of the import console): each chosen source file is
	/// imported as a text document through TxtImportForm.
	/// </summary>
	public class ImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.OpenFileDialog fdlSource;

		public ImportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.fdlSource = new System.Windows.Forms.OpenFileDialog();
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
			this.fdlSource.Filter = "Program sources (*.cs;*.vb;*.c;*.cpp;*.h;*.java;*.js;*.pas;*.bas;*.sql)|*.cs;*.vb;*.c;*.cpp;*.h;*.java;*.js;*.pas;*.bas;*.sql|All files (*.*)|*.*";
			this.fdlSource.Multiselect = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 276);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.rtBox);
			this.Name = "ImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Programm Quellen";
			this.ResumeLayout(false);
		}

		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{
			fdlSource.InitialDirectory = ImportConfig.WorkingDirectory;
			fdlSource.ShowDialog();
			txtDBName.Text = fdlSource.FileNames.Length == 1 ? fdlSource.FileName : "Multiselect !! ";
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			rtBox.Text = "";
			string[] files = fdlSource.FileNames;
			for (int i = 0; i < files.Length; i++)
			{
				TxtImportForm txtForm = new TxtImportForm();
				string error = txtForm.ImportTextAndGetResult(files[i]);
				txtForm.Dispose();
				rtBox.AppendText(files[i] + (error.Length > 0 ? ": " + error : ": imported") + "\n");
			}
			txtDBName.Text = "";
			this.Cursor = Cursors.Default;
		}
	}
}
