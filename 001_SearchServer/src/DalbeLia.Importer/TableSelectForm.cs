/*
 * A dialog that lists each entry of AccessImportForm.FieldNames as a checkbox. On OK it copies the
 * key and value of every checked entry into AccessImportForm.SelectedKeys and closes. The
 * checkboxes are made in the constructor, so FieldNames must be filled before the form is built.
 * It must also keep its order until OK, since checkbox i is matched to entry i.
 */
namespace DalbeLia.Importer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	
	public class TableSelectForm : Form
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private Container components = null;
		private Label label1;
		private Button cmdOK;
		private CheckBox[] chktab;
	
		public TableSelectForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			int hdif=20;
			// Chektab Dynamisch erzeugen:
			int i;
			int j=AccessImportForm.FieldNames.Count;
			chktab = new CheckBox[j];
			SuspendLayout();
			for (i=0; i<AccessImportForm.FieldNames.Count; i++)
			{
				chktab[i]=new CheckBox();
				chktab[i].Font = new Font("Tahoma", 8F, FontStyle.Bold);
				chktab[i].Location = new Point(40, 64+(hdif*i));
				chktab[i].Name = "chktab"+i.ToString();
				chktab[i].Size = new Size(256, 24);
				chktab[i].TabIndex = 1;
				chktab[i].Text = AccessImportForm.FieldNames.GetKey(i).ToString();
				this.Controls.AddRange(new Control[]{chktab[i]});
			}
			// Button verschieben:
			cmdOK.Location = new Point(184, 79+(hdif*i));			
			this.ClientSize = new Size(292, 117+(hdif*i));
			ResumeLayout(false);
			// The same dialog serves as a unique-key picker when AccessImportForm.UniqueKeyPending
			// is set; only the prompt changes.
			if (AccessImportForm.UniqueKeyPending)
			{
				this.label1.Text="Please select the Unique Key-Field for the Properties.";
			}
		}
	
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TableSelectForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 40);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select the Root Table(s) for the Import!";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(184, 79);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 24);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // AccessTableSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 117);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccessTableSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Access Table Select";
            this.ResumeLayout(false);

        }
		#endregion
		private void cmdOK_Click(object sender, EventArgs e)
		{
			int i;
			for (i=0; i<AccessImportForm.FieldNames.Count; i++)
			{
				if (chktab[i].Checked)
				{
					AccessImportForm.SelectedKeys.Add(AccessImportForm.FieldNames.GetKey(i).ToString(), AccessImportForm.FieldNames.GetByIndex(i).ToString());
				}
			}
			this.Close();
		}

	}
}
