/*
 * Shows a borderless, screen-centred splash window whose texts come from the
 * "BrameRia.RedDog.strings" resources in German or English. The constructor builds the controls,
 * starts the timer, sets the thread's UI culture from the language argument and creates rm. The
 * Load handler then reads every localized string through rm, so rm must exist before Load runs.
 * While the form is open, each timer tick appends " . " to label1 and pumps pending messages with
 * Application.DoEvents.
 */
namespace BrameRia.RedDog
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;

	/// <summary>
	/// Startbildschirm, der während des Ladens der Anwendung angezeigt wird.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		private ResourceManager rm;
		private System.Windows.Forms.Label lbHeader;
		private System.Windows.Forms.Label lbText;
		private System.Windows.Forms.Label lbSmallHeader;
		private System.Windows.Forms.Label lbText2;
		private System.Windows.Forms.Label lbCompany;
		private System.Windows.Forms.ImageList imgListLogo;
		private System.Windows.Forms.Label lbPowerBy;
		private System.Windows.Forms.Panel panBack;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pbG10Verlauf;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel panTop;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pbFastLogo;
		private System.Windows.Forms.Panel panMain;
		private System.Windows.Forms.PictureBox pbkendoxMain;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Only the exact value "de" selects German; any other value, including "DE" or "", selects
		/// English.
		/// </summary>
		private string Sprache="";

		public SplashForm(string Language)
		{
			InitializeComponent();
			// No Interval is set, so the Windows Forms default of 100 ms applies. That adds about
			// ten dots per second.
			this.timer.Start();
			Sprache = Language;
			
			// FromArgb with alpha 0 keeps the colour's RGB values but makes the background fully
			// transparent. The Load handler repeats this step.
			this.lbHeader.BackColor = Color.FromArgb(0,this.lbHeader.BackColor);

			if (Sprache == "de")
			{
				System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("de");
				// This changes the UI culture of the whole current thread, not just this form.
				// rm.GetString then looks up resources for that culture.
				System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

				// Translator 
				rm = new ResourceManager("BrameRia.RedDog.strings", typeof(SplashForm).Assembly);
			}
			else
			{
				System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en");
				System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

				// Translator 
				rm = new ResourceManager("BrameRia.RedDog.strings", typeof(SplashForm).Assembly);
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashForm));
			this.lbHeader = new System.Windows.Forms.Label();
			this.lbText = new System.Windows.Forms.Label();
			this.lbSmallHeader = new System.Windows.Forms.Label();
			this.lbText2 = new System.Windows.Forms.Label();
			this.lbCompany = new System.Windows.Forms.Label();
			this.imgListLogo = new System.Windows.Forms.ImageList(this.components);
			this.lbPowerBy = new System.Windows.Forms.Label();
			this.panBack = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panTop = new System.Windows.Forms.Panel();
			this.panMain = new System.Windows.Forms.Panel();
			this.pbkendoxMain = new System.Windows.Forms.PictureBox();
			this.pbFastLogo = new System.Windows.Forms.PictureBox();
			this.pbG10Verlauf = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.panBack.SuspendLayout();
			this.panTop.SuspendLayout();
			this.panMain.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbHeader
			// 
			this.lbHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.lbHeader.Font = new System.Drawing.Font("Arial Black", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(256, 16);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(240, 64);
			this.lbHeader.TabIndex = 0;
			this.lbHeader.Text = "RedDog";
			// 
			// lbText
			// 
			this.lbText.Location = new System.Drawing.Point(8, 224);
			this.lbText.Name = "lbText";
			this.lbText.Size = new System.Drawing.Size(480, 40);
			this.lbText.TabIndex = 3;
			this.lbText.Text = "x";
			// 
			// lbSmallHeader
			// 
			this.lbSmallHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbSmallHeader.Location = new System.Drawing.Point(8, 192);
			this.lbSmallHeader.Name = "lbSmallHeader";
			this.lbSmallHeader.Size = new System.Drawing.Size(480, 16);
			this.lbSmallHeader.TabIndex = 2;
			this.lbSmallHeader.Text = "x";
			// 
			// lbText2
			// 
			this.lbText2.Location = new System.Drawing.Point(8, 288);
			this.lbText2.Name = "lbText2";
			this.lbText2.Size = new System.Drawing.Size(480, 72);
			this.lbText2.TabIndex = 4;
			this.lbText2.Text = "x";
			// 
			// lbCompany
			// 
			this.lbCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbCompany.Location = new System.Drawing.Point(8, 264);
			this.lbCompany.Name = "lbCompany";
			this.lbCompany.Size = new System.Drawing.Size(480, 16);
			this.lbCompany.TabIndex = 5;
			this.lbCompany.Text = "x";
			// 
			// imgListLogo
			// 
			this.imgListLogo.ImageSize = new System.Drawing.Size(32, 32);
			this.imgListLogo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLogo.ImageStream")));
			this.imgListLogo.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lbPowerBy
			// 
			this.lbPowerBy.Location = new System.Drawing.Point(104, 10);
			this.lbPowerBy.Name = "lbPowerBy";
			this.lbPowerBy.Size = new System.Drawing.Size(384, 23);
			this.lbPowerBy.TabIndex = 0;
			this.lbPowerBy.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panBack
			// 
			this.panBack.BackColor = System.Drawing.Color.White;
			this.panBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panBack.Controls.Add(this.panel3);
			this.panBack.Controls.Add(this.panel2);
			this.panBack.Controls.Add(this.panTop);
			this.panBack.Controls.Add(this.panel1);
			this.panBack.Controls.Add(this.btnClose);
			this.panBack.Controls.Add(this.lbCompany);
			this.panBack.Controls.Add(this.lbText);
			this.panBack.Controls.Add(this.lbSmallHeader);
			this.panBack.Controls.Add(this.lbText2);
			this.panBack.Controls.Add(this.label1);
			this.panBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panBack.Location = new System.Drawing.Point(0, 0);
			this.panBack.Name = "panBack";
			this.panBack.Size = new System.Drawing.Size(496, 400);
			this.panBack.TabIndex = 12;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.panel3.Location = new System.Drawing.Point(9, 284);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(477, 1);
			this.panel3.TabIndex = 10;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.panel2.Location = new System.Drawing.Point(8, 216);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(480, 1);
			this.panel2.TabIndex = 9;
			// 
			// panTop
			// 
			this.panTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.panTop.Controls.Add(this.panMain);
			this.panTop.Controls.Add(this.lbHeader);
			this.panTop.Controls.Add(this.pbG10Verlauf);
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(494, 181);
			this.panTop.TabIndex = 8;
			// 
			// panMain
			// 
			this.panMain.BackColor = System.Drawing.Color.White;
			this.panMain.Controls.Add(this.pbFastLogo);
			this.panMain.Controls.Add(this.pbkendoxMain);
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(496, 148);
			this.panMain.TabIndex = 12;
			this.panMain.Visible=false;
			// 
			// pbkendoxMain
			// 
			this.pbkendoxMain.Image = ((System.Drawing.Image)(resources.GetObject("pbkendoxMain.Image")));
			this.pbkendoxMain.Location = new System.Drawing.Point(216, 32);
			this.pbkendoxMain.Name = "pbkendoxMain";
			this.pbkendoxMain.Size = new System.Drawing.Size(249, 79);
			this.pbkendoxMain.TabIndex = 11;
			this.pbkendoxMain.TabStop = false;
			// 
			// pbFastLogo
			// 
			this.pbFastLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbFastLogo.Image")));
			this.pbFastLogo.Location = new System.Drawing.Point(224, 34);
			this.pbFastLogo.Name = "pbFastLogo";
			this.pbFastLogo.Size = new System.Drawing.Size(240, 80);
			this.pbFastLogo.TabIndex = 12;
			this.pbFastLogo.TabStop = false;
			// 
			// pbG10Verlauf
			// 
			this.pbG10Verlauf.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbG10Verlauf.Image = ((System.Drawing.Image)(resources.GetObject("pbG10Verlauf.Image")));
			this.pbG10Verlauf.Location = new System.Drawing.Point(0, 0);
			this.pbG10Verlauf.Name = "pbG10Verlauf";
			this.pbG10Verlauf.Size = new System.Drawing.Size(494, 181);
			this.pbG10Verlauf.TabIndex = 1;
			this.pbG10Verlauf.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.panel1.Controls.Add(this.lbPowerBy);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 366);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(494, 32);
			this.panel1.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(408, 336);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			this.btnClose.Visible=false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(114)), ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 352);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 1;
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 400);
			this.Controls.Add(this.panBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmStartUp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmStartUp_Load);
			this.panBack.ResumeLayout(false);
			this.panTop.ResumeLayout(false);
			this.panMain.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Load-Event des Formulars
		/// </summary>
		private void frmStartUp_Load(object sender, System.EventArgs e)
		{
			this.lbHeader.BackColor = Color.FromArgb(0,this.lbHeader.BackColor);
			this.lbHeader.Text = rm.GetString("frmStartUp.lbHeader");
			this.lbSmallHeader.Text = rm.GetString("frmStartUp.lbSmallHeader");
			// This text is fixed in English whatever language was chosen.
			this.lbText.Text = "Information Providing\nBridging the gaps between data, information and knowledge.";
			this.lbCompany.Text = rm.GetString("frmStartUp.lbCompany");
			this.lbText2.Text =	rm.GetString("frmStartUp.lbText2");
			this.Text =	rm.GetString("frmStartUp.Title");
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The resource name must match the embedded icon exactly, otherwise no stream is found
			// for the Icon constructor.
			this.Icon =new System.Drawing.Icon(myAssembly.GetManifestResourceStream("BrameRia.RedDog.logo1.ico"));
			pbkendoxMain.Visible=false;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Each tick adds three characters, so after 10 ticks label1 holds 30. Text beyond the
			// 100-pixel label width is clipped.
			Application.DoEvents();
			this.label1.Text+=" . ";
			this.label1.Refresh();
			this.Refresh();

			Application.DoEvents();
		}
	}
	
}
