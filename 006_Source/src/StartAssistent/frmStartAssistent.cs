/*
 * Shows a fixed-size notice saying no files have been imported yet, offering a desktop import
 * route and a client/server route, each with a screenshot. The constructor stores a
 * ResourceManager and a language code, builds the controls and makes sure both image lists hold at
 * least two images. On Load the form sets its icon from an embedded manifest resource and calls
 * loadLanguage. loadLanguage picks the screenshots by language and replaces every German designer
 * text with a string from the supplied ResourceManager. Only the close button has a handler, and
 * it closes the form.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace BrameRia.RedDog.StartAssistent
{
	public class StartAssistantForm : System.Windows.Forms.Form
	{
		#region Variablen

		//Ressourcemanager
		private ResourceManager rManager;

		//String for Language
		private string Language;
		#endregion

		#region Controls
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel panBorderSepTop;
		private System.Windows.Forms.Panel panBorderSepLeft;
		private System.Windows.Forms.Panel panBorderSepRight;
		private System.Windows.Forms.Panel panBorderLineTop;
		private System.Windows.Forms.Panel panBorderLineLeft;
		private System.Windows.Forms.Panel panBorderLineBottom;
		private System.Windows.Forms.Panel panBorderLineRight;
		private System.Windows.Forms.Panel panMain;
		private System.Windows.Forms.PictureBox pbImporter;
		private System.Windows.Forms.ImageList imgListImporter;
		private System.Windows.Forms.PictureBox pbDatabaseMenu;
		private System.Windows.Forms.ImageList imgListDatabaseMenu;
		private System.Windows.Forms.PictureBox pbWarning;
		private System.Windows.Forms.Panel panSepLine;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbOneText5;
		private System.Windows.Forms.Label lbOneText4;
		private System.Windows.Forms.Label lbOneText3;
		private System.Windows.Forms.Label lbOneText2;
		private System.Windows.Forms.Label lbOneText1;
		private System.Windows.Forms.Label lbOneHeadline;
		private System.Windows.Forms.Label lbPossibilities;
		private System.Windows.Forms.Label lbHeadline;
		private System.Windows.Forms.Label lbTwoText3;
		private System.Windows.Forms.Label lbTwoText2;
		private System.Windows.Forms.Label lbTwoText1;
		private System.Windows.Forms.Label lbTwoHeadline;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Language must not be null, because loadLanguage calls ToLower on it. RM must be able to
		/// resolve every "frmStartAssistent.*" key that loadLanguage reads.
		/// </summary>
		public StartAssistantForm(ResourceManager RM, string Language)
		{
			rManager = RM;
			this.Language = Language;

			// InitializeComponent has to run first because it creates the image lists that the
			// loop below pads. loadLanguage later reads index 0 or 1 from both lists, so each list
			// needs at least two images before Load.
			InitializeComponent();
			// die Bilder der Bildlisten fehlen in den Ressourcen: leere Bilder stehen an ihrer Stelle
			foreach (ImageList list in new ImageList[] { imgListImporter, imgListDatabaseMenu })
				while (list.Images.Count < 2)
					list.Images.Add(new System.Drawing.Bitmap(list.ImageSize.Width, list.ImageSize.Height));
		}
		#endregion

		#region Dispose
		/// <summary>
		/// The components container also owns both ImageLists, since they were constructed with it,
		/// so disposing it releases them too.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// The texts set here are German defaults, and loadLanguage overwrites them on Load.
		/// Five-pixel spacer panels and one-pixel ControlDark lines frame panMain, which fills what
		/// remains above the 40-pixel button strip.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StartAssistantForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.panBorderSepTop = new System.Windows.Forms.Panel();
			this.panBorderSepLeft = new System.Windows.Forms.Panel();
			this.panBorderSepRight = new System.Windows.Forms.Panel();
			this.panBorderLineTop = new System.Windows.Forms.Panel();
			this.panBorderLineLeft = new System.Windows.Forms.Panel();
			this.panBorderLineBottom = new System.Windows.Forms.Panel();
			this.panBorderLineRight = new System.Windows.Forms.Panel();
			this.panMain = new System.Windows.Forms.Panel();
			this.lbOneText5 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panSepLine = new System.Windows.Forms.Panel();
			this.pbWarning = new System.Windows.Forms.PictureBox();
			this.pbImporter = new System.Windows.Forms.PictureBox();
			this.pbDatabaseMenu = new System.Windows.Forms.PictureBox();
			this.lbOneText1 = new System.Windows.Forms.Label();
			this.lbTwoText3 = new System.Windows.Forms.Label();
			this.lbTwoText2 = new System.Windows.Forms.Label();
			this.lbTwoText1 = new System.Windows.Forms.Label();
			this.lbTwoHeadline = new System.Windows.Forms.Label();
			this.lbOneText4 = new System.Windows.Forms.Label();
			this.lbOneText3 = new System.Windows.Forms.Label();
			this.lbOneText2 = new System.Windows.Forms.Label();
			this.lbOneHeadline = new System.Windows.Forms.Label();
			this.lbPossibilities = new System.Windows.Forms.Label();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.imgListImporter = new System.Windows.Forms.ImageList(this.components);
			this.imgListDatabaseMenu = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.panMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnPrevious);
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 421);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 40);
			this.panel1.TabIndex = 0;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrevious.Location = new System.Drawing.Point(392, 10);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.TabIndex = 3;
			this.btnPrevious.Text = "Vorheriger";
			this.btnPrevious.Visible = false;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(472, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Nächster";
			this.btnNext.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(303, 9);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Schliessen";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panBorderSepTop
			// 
			this.panBorderSepTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBorderSepTop.Location = new System.Drawing.Point(0, 0);
			this.panBorderSepTop.Name = "panBorderSepTop";
			this.panBorderSepTop.Size = new System.Drawing.Size(680, 5);
			this.panBorderSepTop.TabIndex = 1;
			// 
			// panBorderSepLeft
			// 
			this.panBorderSepLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panBorderSepLeft.Location = new System.Drawing.Point(0, 5);
			this.panBorderSepLeft.Name = "panBorderSepLeft";
			this.panBorderSepLeft.Size = new System.Drawing.Size(5, 416);
			this.panBorderSepLeft.TabIndex = 2;
			// 
			// panBorderSepRight
			// 
			this.panBorderSepRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panBorderSepRight.Location = new System.Drawing.Point(675, 5);
			this.panBorderSepRight.Name = "panBorderSepRight";
			this.panBorderSepRight.Size = new System.Drawing.Size(5, 416);
			this.panBorderSepRight.TabIndex = 3;
			// 
			// panBorderLineTop
			// 
			this.panBorderLineTop.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panBorderLineTop.Location = new System.Drawing.Point(5, 5);
			this.panBorderLineTop.Name = "panBorderLineTop";
			this.panBorderLineTop.Size = new System.Drawing.Size(670, 1);
			this.panBorderLineTop.TabIndex = 4;
			// 
			// panBorderLineLeft
			// 
			this.panBorderLineLeft.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panBorderLineLeft.Location = new System.Drawing.Point(5, 6);
			this.panBorderLineLeft.Name = "panBorderLineLeft";
			this.panBorderLineLeft.Size = new System.Drawing.Size(1, 415);
			this.panBorderLineLeft.TabIndex = 5;
			// 
			// panBorderLineBottom
			// 
			this.panBorderLineBottom.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBorderLineBottom.Location = new System.Drawing.Point(6, 420);
			this.panBorderLineBottom.Name = "panBorderLineBottom";
			this.panBorderLineBottom.Size = new System.Drawing.Size(669, 1);
			this.panBorderLineBottom.TabIndex = 6;
			// 
			// panBorderLineRight
			// 
			this.panBorderLineRight.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panBorderLineRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panBorderLineRight.Location = new System.Drawing.Point(674, 6);
			this.panBorderLineRight.Name = "panBorderLineRight";
			this.panBorderLineRight.Size = new System.Drawing.Size(1, 414);
			this.panBorderLineRight.TabIndex = 7;
			// 
			// panMain
			// 
			this.panMain.BackColor = System.Drawing.Color.White;
			this.panMain.Controls.Add(this.lbOneText5);
			this.panMain.Controls.Add(this.pictureBox1);
			this.panMain.Controls.Add(this.panel2);
			this.panMain.Controls.Add(this.panSepLine);
			this.panMain.Controls.Add(this.pbWarning);
			this.panMain.Controls.Add(this.pbImporter);
			this.panMain.Controls.Add(this.pbDatabaseMenu);
			this.panMain.Controls.Add(this.lbOneText1);
			this.panMain.Controls.Add(this.lbTwoText3);
			this.panMain.Controls.Add(this.lbTwoText2);
			this.panMain.Controls.Add(this.lbTwoText1);
			this.panMain.Controls.Add(this.lbTwoHeadline);
			this.panMain.Controls.Add(this.lbOneText4);
			this.panMain.Controls.Add(this.lbOneText3);
			this.panMain.Controls.Add(this.lbOneText2);
			this.panMain.Controls.Add(this.lbOneHeadline);
			this.panMain.Controls.Add(this.lbPossibilities);
			this.panMain.Controls.Add(this.lbHeadline);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(6, 6);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(668, 414);
			this.panMain.TabIndex = 8;
			// 
			// lbOneText5
			// 
			this.lbOneText5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbOneText5.ForeColor = System.Drawing.Color.Red;
			this.lbOneText5.Location = new System.Drawing.Point(96, 232);
			this.lbOneText5.Name = "lbOneText5";
			this.lbOneText5.Size = new System.Drawing.Size(560, 40);
			this.lbOneText5.TabIndex = 18;
			this.lbOneText5.Text = "Bitte beachten Sie, das ein Erstimport über den gesamten  Datenbestand Ihres Recho" +
				"ners (z.b. C: und folgende) einige Stunden dauern kann.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(48, 232);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel2.Location = new System.Drawing.Point(10, 408);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(648, 1);
			this.panel2.TabIndex = 16;
			this.panel2.Visible = false;
			// 
			// panSepLine
			// 
			this.panSepLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panSepLine.Location = new System.Drawing.Point(8, 64);
			this.panSepLine.Name = "panSepLine";
			this.panSepLine.Size = new System.Drawing.Size(648, 1);
			this.panSepLine.TabIndex = 15;
			// 
			// pbWarning
			// 
			this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
			this.pbWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbWarning.Location = new System.Drawing.Point(16, 16);
			this.pbWarning.Name = "pbWarning";
			this.pbWarning.Size = new System.Drawing.Size(32, 32);
			this.pbWarning.TabIndex = 14;
			this.pbWarning.TabStop = false;
			// 
			// pbImporter
			// 
			this.pbImporter.Location = new System.Drawing.Point(416, 136);
			this.pbImporter.Name = "pbImporter";
			this.pbImporter.Size = new System.Drawing.Size(236, 52);
			this.pbImporter.TabIndex = 6;
			this.pbImporter.TabStop = false;
			// 
			// pbDatabaseMenu
			// 
			this.pbDatabaseMenu.Location = new System.Drawing.Point(416, 280);
			this.pbDatabaseMenu.Name = "pbDatabaseMenu";
			this.pbDatabaseMenu.Size = new System.Drawing.Size(236, 120);
			this.pbDatabaseMenu.TabIndex = 12;
			this.pbDatabaseMenu.TabStop = false;
			// 
			// lbOneText1
			// 
			this.lbOneText1.Location = new System.Drawing.Point(32, 136);
			this.lbOneText1.Name = "lbOneText1";
			this.lbOneText1.Size = new System.Drawing.Size(344, 23);
			this.lbOneText1.TabIndex = 11;
			this.lbOneText1.Text = "Sie wollen den Datenbestand ihres Rechners durchsuchen.";
			// 
			// lbTwoText3
			// 
			this.lbTwoText3.Location = new System.Drawing.Point(48, 376);
			this.lbTwoText3.Name = "lbTwoText3";
			this.lbTwoText3.Size = new System.Drawing.Size(344, 23);
			this.lbTwoText3.TabIndex = 10;
			this.lbTwoText3.Text = "- wählen Sie im Menü Datenbank einen Server aus.";
			// 
			// lbTwoText2
			// 
			this.lbTwoText2.Location = new System.Drawing.Point(48, 352);
			this.lbTwoText2.Name = "lbTwoText2";
			this.lbTwoText2.Size = new System.Drawing.Size(344, 23);
			this.lbTwoText2.TabIndex = 9;
			this.lbTwoText2.Text = "- öffnen Sie die Suchmaske über \"Suche nach Dokumenten\"";
			// 
			// lbTwoText1
			// 
			this.lbTwoText1.Location = new System.Drawing.Point(32, 312);
			this.lbTwoText1.Name = "lbTwoText1";
			this.lbTwoText1.Size = new System.Drawing.Size(328, 32);
			this.lbTwoText1.TabIndex = 8;
			this.lbTwoText1.Text = "Sie verwenden RedDog als Client und wollen Daten von einem oder meherer Server du" +
				"rchsuchen.";
			// 
			// lbTwoHeadline
			// 
			this.lbTwoHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbTwoHeadline.Location = new System.Drawing.Point(16, 280);
			this.lbTwoHeadline.Name = "lbTwoHeadline";
			this.lbTwoHeadline.Size = new System.Drawing.Size(352, 16);
			this.lbTwoHeadline.TabIndex = 7;
			this.lbTwoHeadline.Text = "Zweite Möglichkeit - Client/Server (ab Professional Version)";
			// 
			// lbOneText4
			// 
			this.lbOneText4.Location = new System.Drawing.Point(48, 208);
			this.lbOneText4.Name = "lbOneText4";
			this.lbOneText4.Size = new System.Drawing.Size(344, 23);
			this.lbOneText4.TabIndex = 5;
			this.lbOneText4.Text = "- folgen Sie den Anweisungen des Importer Dialogs";
			// 
			// lbOneText3
			// 
			this.lbOneText3.Location = new System.Drawing.Point(48, 184);
			this.lbOneText3.Name = "lbOneText3";
			this.lbOneText3.Size = new System.Drawing.Size(344, 23);
			this.lbOneText3.TabIndex = 4;
			this.lbOneText3.Text = "- Klicken Sie in der Toolleiste auf die \"Importer\" - Schaltfläche";
			// 
			// lbOneText2
			// 
			this.lbOneText2.Location = new System.Drawing.Point(48, 160);
			this.lbOneText2.Name = "lbOneText2";
			this.lbOneText2.Size = new System.Drawing.Size(344, 23);
			this.lbOneText2.TabIndex = 3;
			this.lbOneText2.Text = "- öffnen Sie die Suchmaske über \"Suche nach Dokumenten\"";
			// 
			// lbOneHeadline
			// 
			this.lbOneHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbOneHeadline.Location = new System.Drawing.Point(16, 104);
			this.lbOneHeadline.Name = "lbOneHeadline";
			this.lbOneHeadline.Size = new System.Drawing.Size(184, 16);
			this.lbOneHeadline.TabIndex = 2;
			this.lbOneHeadline.Text = "Erste Möglichkeit - Desktop";
			// 
			// lbPossibilities
			// 
			this.lbPossibilities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbPossibilities.ForeColor = System.Drawing.Color.Black;
			this.lbPossibilities.Location = new System.Drawing.Point(16, 80);
			this.lbPossibilities.Name = "lbPossibilities";
			this.lbPossibilities.Size = new System.Drawing.Size(480, 16);
			this.lbPossibilities.TabIndex = 1;
			this.lbPossibilities.Text = "Sie haben jetzt zwei Möglichkeiten zur Auswahl.";
			// 
			// lbHeadline
			// 
			this.lbHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeadline.ForeColor = System.Drawing.Color.Red;
			this.lbHeadline.Location = new System.Drawing.Point(64, 24);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(480, 16);
			this.lbHeadline.TabIndex = 0;
			this.lbHeadline.Text = "Es wurden noch keine Dateien importiert.";
			// 
			// imgListImporter
			// 
			this.imgListImporter.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListImporter.ImageSize = new System.Drawing.Size(236, 52);
			this.imgListImporter.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListImporter.ImageStream")));
			this.imgListImporter.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgListDatabaseMenu
			// 
			this.imgListDatabaseMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListDatabaseMenu.ImageSize = new System.Drawing.Size(236, 120);
			this.imgListDatabaseMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDatabaseMenu.ImageStream")));
			this.imgListDatabaseMenu.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// StartAssistantForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 461);
			this.Controls.Add(this.panMain);
			this.Controls.Add(this.panBorderLineRight);
			this.Controls.Add(this.panBorderLineBottom);
			this.Controls.Add(this.panBorderLineLeft);
			this.Controls.Add(this.panBorderLineTop);
			this.Controls.Add(this.panBorderSepRight);
			this.Controls.Add(this.panBorderSepLeft);
			this.Controls.Add(this.panBorderSepTop);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStartAssistent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Erstimport";
			this.Load += new System.EventHandler(this.frmStartAssistent_Load);
			this.panel1.ResumeLayout(false);
			this.panMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Load Form
		/// <summary>
		/// The resource name must match an embedded resource of the executing assembly exactly,
		/// including the namespace prefix. This replaces the icon that InitializeComponent loaded
		/// from the .resx file.
		/// </summary>
		private void frmStartAssistent_Load(object sender, System.EventArgs e)
		{
			System.Reflection.Assembly myAssembly = Assembly.GetExecutingAssembly();  
			this.Icon = new System.Drawing.Icon(myAssembly.GetManifestResourceStream("BrameRia.RedDog.logo1.ico"));
			loadLanguage();
		}
		#endregion

		#region btnClose_Click
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region LoadLanguage
		/// <summary>
		/// The language check ignores case, so "DE" becomes "de" and selects image 0. Any other
		/// code, such as "en", selects image 1.
		/// </summary>
		private void loadLanguage()
		{
			if(Language.ToLower() == "de")
			{
				pbImporter.Image = imgListImporter.Images[0];
				pbDatabaseMenu.Image = imgListDatabaseMenu.Images[0];
			}
			else
			{
				pbImporter.Image = imgListImporter.Images[1];
				pbDatabaseMenu.Image = imgListDatabaseMenu.Images[1];
			}

			// GetString returns null for a missing key, so a key absent from the resources leaves
			// that text empty instead of keeping the German default.
			this.Text = rManager.GetString("frmStartAssistent.WinTitle");
			lbHeadline.Text = rManager.GetString("frmStartAssistent.lbHeadline");
			lbPossibilities.Text = rManager.GetString("frmStartAssistent.lbPossibilities");
			lbOneHeadline.Text = rManager.GetString("frmStartAssistent.lbOneHeadline");
			lbOneText1.Text = rManager.GetString("frmStartAssistent.lbOneText1");
			lbOneText2.Text = rManager.GetString("frmStartAssistent.lbOneText2");
			lbOneText3.Text = rManager.GetString("frmStartAssistent.lbOneText3");
			lbOneText4.Text = rManager.GetString("frmStartAssistent.lbOneText4");
			lbOneText5.Text = rManager.GetString("frmStartAssistent.lbOneText5");
			lbTwoHeadline.Text = rManager.GetString("frmStartAssistent.lbTwoHeadline");
			lbTwoText1.Text = rManager.GetString("frmStartAssistent.lbTwoText1");
			lbTwoText2.Text = rManager.GetString("frmStartAssistent.lbTwoText2");
			lbTwoText3.Text = rManager.GetString("frmStartAssistent.lbTwoText3");
			btnClose.Text = rManager.GetString("frmStartAssistent.btnClose");
		}
		#endregion
	}
}
