using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Property Editor of the importers (ImportConsoleForm.CProp, shown beside every importer): which properties
	/// ImportConfig.BuildInsertXml writes into the InsertDefaultProps of each document.
	/// Props[0] doctype and Props[1] the attached files are written by BuildInsertXml itself, Props[2] the file
	/// name, Props[3] its extension, Props[4 .. PropCount-2] own properties with their value, and the last entry
	/// the tag that wraps the document (its Value is the tag name).
	/// </summary>
	public class PropertiesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvProps;
		private System.Windows.Forms.ColumnHeader colTag;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.TextBox txtTag;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button cmdSet;
		private System.Windows.Forms.Button cmdAdd;
		private bool isFilling = false;

		public PropertiesForm()
		{
			InitializeComponent();
			SetProp(0, "doctype", "");
			SetProp(1, "FileName", "");
			SetProp(2, "FileName", "");
			SetProp(3, "Extension", "");
			SetProp(4, "Wrapper", "Document");
			ImportConfig.Props[4].IsChecked = false;
			ImportConfig.PropCount = 5;
			FillList();
		}

		private static void SetProp(int index, string tagName, string value)
		{
			ImportConfig.Props[index] = new ImportConfig.XmlProperty(true);
			ImportConfig.Props[index].TagName = tagName;
			ImportConfig.Props[index].Value = value;
		}

		private void InitializeComponent()
		{
			this.lvProps = new System.Windows.Forms.ListView();
			this.colTag = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.txtTag = new System.Windows.Forms.TextBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.cmdSet = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvProps
			// 
			this.lvProps.CheckBoxes = true;
			this.lvProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colTag, this.colValue });
			this.lvProps.FullRowSelect = true;
			this.lvProps.HideSelection = false;
			this.lvProps.Location = new System.Drawing.Point(8, 8);
			this.lvProps.MultiSelect = false;
			this.lvProps.Name = "lvProps";
			this.lvProps.Size = new System.Drawing.Size(272, 200);
			this.lvProps.TabIndex = 0;
			this.lvProps.View = System.Windows.Forms.View.Details;
			this.lvProps.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvProps_ItemChecked);
			this.lvProps.SelectedIndexChanged += new System.EventHandler(this.lvProps_SelectedIndexChanged);
			// 
			// colTag
			// 
			this.colTag.Text = "Tag";
			this.colTag.Width = 130;
			// 
			// colValue
			// 
			this.colValue.Text = "Value";
			this.colValue.Width = 130;
			// 
			// txtTag
			// 
			this.txtTag.Location = new System.Drawing.Point(8, 216);
			this.txtTag.Name = "txtTag";
			this.txtTag.Size = new System.Drawing.Size(132, 20);
			this.txtTag.TabIndex = 1;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(148, 216);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(132, 20);
			this.txtValue.TabIndex = 2;
			// 
			// cmdSet
			// 
			this.cmdSet.Location = new System.Drawing.Point(8, 244);
			this.cmdSet.Name = "cmdSet";
			this.cmdSet.Size = new System.Drawing.Size(132, 24);
			this.cmdSet.TabIndex = 3;
			this.cmdSet.Text = "Set";
			this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(148, 244);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(132, 24);
			this.cmdAdd.TabIndex = 4;
			this.cmdAdd.Text = "Add property";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// PropertiesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 276);
			this.Controls.Add(this.lvProps);
			this.Controls.Add(this.txtTag);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.cmdSet);
			this.Controls.Add(this.cmdAdd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PropertiesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Property Editor";
			this.ResumeLayout(false);
		}

		private void FillList()
		{
			isFilling = true;
			lvProps.Items.Clear();
			for (int i = 0; i < ImportConfig.PropCount; i++)
			{
				ListViewItem item = new ListViewItem(ImportConfig.Props[i].TagName);
				item.SubItems.Add(ImportConfig.Props[i].Value);
				item.Checked = ImportConfig.Props[i].IsChecked;
				lvProps.Items.Add(item);
			}
			isFilling = false;
		}

		private void lvProps_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (!isFilling)
			{
				ImportConfig.Props[e.Item.Index].IsChecked = e.Item.Checked;
			}
		}

		private void lvProps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvProps.SelectedIndices.Count > 0)
			{
				txtTag.Text = ImportConfig.Props[lvProps.SelectedIndices[0]].TagName;
				txtValue.Text = ImportConfig.Props[lvProps.SelectedIndices[0]].Value;
			}
		}

		private void cmdSet_Click(object sender, System.EventArgs e)
		{
			if (lvProps.SelectedIndices.Count > 0)
			{
				ImportConfig.Props[lvProps.SelectedIndices[0]].TagName = txtTag.Text;
				ImportConfig.Props[lvProps.SelectedIndices[0]].Value = txtValue.Text;
				FillList();
			}
		}

		// a new own property goes before the wrapping tag, which stays the last entry
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if (ImportConfig.PropCount < ImportConfig.Props.Length)
			{
				ImportConfig.Props[ImportConfig.PropCount] = ImportConfig.Props[ImportConfig.PropCount - 1];
				SetProp(ImportConfig.PropCount - 1, txtTag.Text, txtValue.Text);
				ImportConfig.PropCount++;
				FillList();
			}
		}

		// the one editor is shown and hidden by every importer: closing it only hides it
		protected override void OnClosing(CancelEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}
	}
}
