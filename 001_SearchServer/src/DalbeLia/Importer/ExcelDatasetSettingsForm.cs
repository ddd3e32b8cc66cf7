// The Excel importer's dataset settings (ExcelImport.cs, ImportToDataSet): before the rows of a sheet go to the
// server as records, it shows the field list read from the header row (ExcelImportForm.FieldList) and asks for
// the record tag that wraps each row (proposed: the sheet name). OK sets ExcelImportForm.recordTag; Cancel or
// closing the window leaves it at "ABORT", which stops the import.
using System;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	public class ExcelDatasetSettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFields;
		private System.Windows.Forms.ListBox lstFields;
		private System.Windows.Forms.Label lblRecordTag;
		private System.Windows.Forms.TextBox txtRecordTag;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		public ExcelDatasetSettingsForm()
		{
			InitializeComponent();
			for (int i = 0; i < ExcelImportForm.FieldList.Count; i++)
			{
				lstFields.Items.Add(ExcelImportForm.FieldList[i].ToString());
			}
			txtRecordTag.Text = ExcelImportForm.normalizedSheetName;
			ExcelImportForm.recordTag = "ABORT";
		}

		private void InitializeComponent()
		{
			this.lblFields = new System.Windows.Forms.Label();
			this.lstFields = new System.Windows.Forms.ListBox();
			this.lblRecordTag = new System.Windows.Forms.Label();
			this.txtRecordTag = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFields
			// 
			this.lblFields.Location = new System.Drawing.Point(16, 16);
			this.lblFields.Name = "lblFields";
			this.lblFields.Size = new System.Drawing.Size(264, 16);
			this.lblFields.TabIndex = 0;
			this.lblFields.Text = "Fields of each record (header row):";
			// 
			// lstFields
			// 
			this.lstFields.Location = new System.Drawing.Point(16, 40);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(264, 160);
			this.lstFields.TabIndex = 1;
			// 
			// lblRecordTag
			// 
			this.lblRecordTag.Location = new System.Drawing.Point(16, 216);
			this.lblRecordTag.Name = "lblRecordTag";
			this.lblRecordTag.Size = new System.Drawing.Size(88, 16);
			this.lblRecordTag.TabIndex = 2;
			this.lblRecordTag.Text = "Record tag:";
			// 
			// txtRecordTag
			// 
			this.txtRecordTag.Location = new System.Drawing.Point(112, 213);
			this.txtRecordTag.Name = "txtRecordTag";
			this.txtRecordTag.Size = new System.Drawing.Size(168, 20);
			this.txtRecordTag.TabIndex = 3;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(96, 248);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 24);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(192, 248);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 24);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			// 
			// ExcelDatasetSettingsForm
			// 
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 285);
			this.Controls.Add(this.lblFields);
			this.Controls.Add(this.lstFields);
			this.Controls.Add(this.lblRecordTag);
			this.Controls.Add(this.txtRecordTag);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExcelDatasetSettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Excel Dataset Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			ExcelImportForm.recordTag = txtRecordTag.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
