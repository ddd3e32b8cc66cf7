/*
 * Shows a borderless dialog that lists each non-group field of a ResultTree as a clickable "name:
 * value" row. Clicking a row highlights it and stores that field's name in the public
 * PropertyName, which the caller can read after the dialog closes. The rows are plain labels in
 * panUnitsScroll, moved by a separate scroll bar. Dragging the title label moves the window.
 */
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace BrameRia.RedDog.TreeProperties
{
	public class PropertiesForm : System.Windows.Forms.Form
	{
		#region Variablen
		/// <summary>
		/// This is the cursor offset inside the title label at mouse-down, and panDrag_MouseMove
		/// uses it to keep the grab point fixed.
		/// </summary>
		private int mouseX;
		private int mouseY;
		private int selectedIndex;
		/// <summary>
		/// PropertyName stays "" until a row is clicked.
		/// </summary>
		public string PropertyName;
		private System.Collections.ArrayList propertyList;
		private string Language;
		private int scrollPosition;
		private int scrollMaximum;
		private Crownwood.DotNetMagic.Common.ThemeColorHelper themeColorHelper;
		private BrameRia.SearchAPI.Data.ResultTree resultTree;
		private int unitHeight;
		#endregion

		#region Controls
		private System.Windows.Forms.Label labelProperty;
		private System.Windows.Forms.Panel panDrag;
		private Panel panBorderSepTop;
		private Panel panBorderSepLeft;
		private Panel panBorderSepRight;
		private Panel panBorderLineTop;
		private Panel panBorderLineRight;
		private Panel panUnitsScroll;
		private VScrollBar vscrBarProperty;
		private Panel panel1;
		private Button btnClose;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Zeigt die Felder des Dokuments Tree (Name: Wert) in einer Liste; ein Klick wählt das Feld (PropertyName).
		/// </summary>
		public PropertiesForm(BrameRia.SearchAPI.Data.ResultTree Tree, string sLanguage)
		{
			resultTree = Tree;
			Language = sLanguage;
			// InitializeComponent reads themeColorHelper for the caption colour and unitHeight for
			// SmallChange, so both must be set before it runs.
			themeColorHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
			unitHeight = 20;
			selectedIndex = -1;
			PropertyName = "";
			propertyList = new System.Collections.ArrayList();
			InitializeComponent();
			// Field indexes run from 1 through FieldCount inclusive. Groups are skipped, so each
			// Tag counts only listed rows; for example, if field 1 is a group, fields 2 and 3 get
			// tags 0 and 1. Each Tag therefore also equals that label's index in
			// panUnitsScroll.Controls, which unit_Click and the scroll handler rely on.
			for (int i = 1; i <= resultTree.FieldCount; i++)
			{
				if (resultTree.IsGroup(i))
					continue;
				Label unit = new Label();
				unit.Text = resultTree.GetName(i) + ": " + resultTree.GetValue(i);
				unit.Tag = propertyList.Count;
				unit.SetBounds(0, propertyList.Count * unitHeight, panUnitsScroll.Width, unitHeight);
				unit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				unit.Click += new System.EventHandler(this.unit_Click);
				panUnitsScroll.Controls.Add(unit);
				propertyList.Add(resultTree.GetName(i));
			}
			// This call sets the scroll range once for the rows just added.
			panUnitsScroll_Resize(null, null);
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
			this.panDrag = new System.Windows.Forms.Panel();
			this.labelProperty = new System.Windows.Forms.Label();
			this.panBorderLineTop = new System.Windows.Forms.Panel();
			this.panBorderLineRight = new System.Windows.Forms.Panel();
			this.panBorderSepTop = new System.Windows.Forms.Panel();
			this.panBorderSepLeft = new System.Windows.Forms.Panel();
			this.panBorderSepRight = new System.Windows.Forms.Panel();
			this.panUnitsScroll = new System.Windows.Forms.Panel();
			this.vscrBarProperty = new System.Windows.Forms.VScrollBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.panDrag.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// panDrag: Titelzeile, an der das Fenster gezogen wird
			this.panDrag.BackColor = themeColorHelper.CaptionColor1();
			this.panDrag.Controls.Add(this.labelProperty);
			this.panDrag.Dock = System.Windows.Forms.DockStyle.Top;
			this.panDrag.Height = 22;
			this.panDrag.Name = "panDrag";
			// labelProperty
			this.labelProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelProperty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelProperty.Name = "labelProperty";
			this.labelProperty.Text = resources.GetString("labelProperty.Text");
			this.labelProperty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelProperty.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panDrag_MouseDown);
			this.labelProperty.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panDrag_MouseMove);
			// Rahmen
			this.panBorderLineTop.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBorderLineTop.Height = 1;
			this.panBorderLineTop.Name = "panBorderLineTop";
			this.panBorderLineRight.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panBorderLineRight.Width = 1;
			this.panBorderLineRight.Name = "panBorderLineRight";
			this.panBorderSepTop.BackColor = System.Drawing.Color.White;
			this.panBorderSepTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBorderSepTop.Height = 5;
			this.panBorderSepTop.Name = "panBorderSepTop";
			this.panBorderSepLeft.BackColor = System.Drawing.Color.White;
			this.panBorderSepLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panBorderSepLeft.Width = 5;
			this.panBorderSepLeft.Name = "panBorderSepLeft";
			this.panBorderSepRight.BackColor = System.Drawing.Color.White;
			this.panBorderSepRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panBorderSepRight.Width = 5;
			this.panBorderSepRight.Name = "panBorderSepRight";
			// panUnitsScroll: eine Zeile je Feld
			this.panUnitsScroll.BackColor = System.Drawing.Color.White;
			this.panUnitsScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panUnitsScroll.Name = "panUnitsScroll";
			this.panUnitsScroll.Resize += new System.EventHandler(this.panUnitsScroll_Resize);
			// vscrBarProperty
			this.vscrBarProperty.Dock = System.Windows.Forms.DockStyle.Right;
			this.vscrBarProperty.Name = "vscrBarProperty";
			this.vscrBarProperty.SmallChange = unitHeight;
			this.vscrBarProperty.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscrBarProperty_Scroll);
			// panel1, btnClose
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 32;
			this.panel1.Name = "panel1";
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(182, 5);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = resources.GetString("btnClose.Text");
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// PropertiesForm
			this.ClientSize = new System.Drawing.Size(262, 300);
			this.Controls.Add(this.panUnitsScroll);
			this.Controls.Add(this.vscrBarProperty);
			this.Controls.Add(this.panBorderSepLeft);
			this.Controls.Add(this.panBorderSepRight);
			this.Controls.Add(this.panBorderSepTop);
			this.Controls.Add(this.panBorderLineRight);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panDrag);
			this.Controls.Add(this.panBorderLineTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = resources.GetString("$this.Text");
			this.panDrag.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Ereignisse
		private void panDrag_MouseDown(object sender, MouseEventArgs e)
		{
			mouseX = e.X;
			mouseY = e.Y;
		}

		private void panDrag_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				Location = new System.Drawing.Point(Left + e.X - mouseX, Top + e.Y - mouseY);
		}

		private void unit_Click(object sender, System.EventArgs e)
		{
			// Row position in Controls equals its Tag, so selectedIndex finds the previously
			// highlighted label.
			if (selectedIndex > -1)
				panUnitsScroll.Controls[selectedIndex].BackColor = System.Drawing.Color.White;
			selectedIndex = (int)((Label)sender).Tag;
			((Label)sender).BackColor = themeColorHelper.BaseColor1();
			PropertyName = (string)propertyList[selectedIndex];
		}

		private void panUnitsScroll_Resize(object sender, System.EventArgs e)
		{
			// For example, 20 rows × 20 = 400 pixels in a 250-pixel panel gives 150. A ScrollBar's
			// highest reachable Value is Maximum − LargeChange + 1, hence the adjustment.
			scrollMaximum = System.Math.Max(0, propertyList.Count * unitHeight - panUnitsScroll.Height);
			vscrBarProperty.Maximum = scrollMaximum + vscrBarProperty.LargeChange - 1;
		}

		private void vscrBarProperty_Scroll(object sender, ScrollEventArgs e)
		{
			// Each row i is placed at i×20 − position; at position 40, row 2 sits at the top.
			scrollPosition = e.NewValue;
			for (int i = 0; i < panUnitsScroll.Controls.Count; i++)
				panUnitsScroll.Controls[i].Top = i * unitHeight - scrollPosition;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
