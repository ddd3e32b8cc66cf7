/*
 * Runs the automatic import in a small progress window. The constructor starts a 500 ms timer. Its
 * first tick runs AutoImporter.ImportAll synchronously on the UI thread, passing the progress bar
 * and file-name box so the importer can report into them. It then saves pending data and closes
 * the form. The Abort button only sets the importer's abort flag, which is possible only while the
 * UI thread handles messages during ImportAll.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeLia.SearchServer
{
    /// <summary>
    /// Runs the automatic import and shows its progress.
    /// </summary>
    public class AutoImportForm : System.Windows.Forms.Form
    {
        #region Member Variables Definition
        private System.Windows.Forms.Label mlblPleaseWait;
        private System.Windows.Forms.Label mlblDoing;
        private System.Windows.Forms.TextBox mtxtFilename;
        private System.Windows.Forms.ProgressBar mprgBar;
        private System.Windows.Forms.Timer mtimDoImport;
        private System.Windows.Forms.Button mcmdAbort;
        private System.ComponentModel.IContainer components;
        private AutoImporter mbimpImport = null;
        #endregion

        public AutoImportForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The file icon from the startup folder replaces the resource icon only when this
            // setting is on; otherwise the icon set in InitializeComponent stays.
            if (Settings.IsIconEnabled)
            {
                System.Drawing.Icon myicon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + @"\RedDog.ico");
                this.Icon = myicon;
            }
            // Starting the import from the timer lets the constructor return and the form show
            // first; the import begins about 500 ms later.
            mtimDoImport.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AutoImportForm));
            this.mlblPleaseWait = new System.Windows.Forms.Label();
            this.mlblDoing = new System.Windows.Forms.Label();
            this.mtxtFilename = new System.Windows.Forms.TextBox();
            this.mprgBar = new System.Windows.Forms.ProgressBar();
            this.mtimDoImport = new System.Windows.Forms.Timer(this.components);
            this.mcmdAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.mlblPleaseWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold,
                                                               System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mlblPleaseWait.Location = new System.Drawing.Point(104, 8);
            this.mlblPleaseWait.Name = "label1";
            this.mlblPleaseWait.Size = new System.Drawing.Size(240, 24);
            this.mlblPleaseWait.TabIndex = 8;
            this.mlblPleaseWait.Text = "Auto Import is running!";
            this.mlblPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDoing
            // 
            this.mlblDoing.Location = new System.Drawing.Point(16, 56);
            this.mlblDoing.Name = "lblDoing";
            this.mlblDoing.Size = new System.Drawing.Size(256, 16);
            this.mlblDoing.TabIndex = 7;
            this.mlblDoing.Text = "Import is running";
            // 
            // txtFilename
            // 
            this.mtxtFilename.Location = new System.Drawing.Point(16, 80);
            this.mtxtFilename.Name = "txtFilename";
            this.mtxtFilename.Size = new System.Drawing.Size(376, 20);
            this.mtxtFilename.TabIndex = 6;
            this.mtxtFilename.Text = "Preparing Import";
            // 
            // prgBar
            // 
            this.mprgBar.Location = new System.Drawing.Point(16, 120);
            this.mprgBar.Name = "prgBar";
            this.mprgBar.Size = new System.Drawing.Size(376, 24);
            this.mprgBar.TabIndex = 5;
            // 
            // timDoImport
            // 
            this.mtimDoImport.Interval = 500;
            this.mtimDoImport.Tick += new System.EventHandler(this.timDoImportTick);
            // 
            // cmdAbort
            // 
            this.mcmdAbort.Location = new System.Drawing.Point(344, 48);
            this.mcmdAbort.Name = "cmdAbort";
            this.mcmdAbort.Size = new System.Drawing.Size(88, 24);
            this.mcmdAbort.TabIndex = 9;
            this.mcmdAbort.Text = "Abbrechen";
            this.mcmdAbort.Click += new System.EventHandler(this.cmdAbortClick);
            // 
            // HiddenImporter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 157);
            this.Controls.Add(this.mcmdAbort);
            this.Controls.Add(this.mlblPleaseWait);
            this.Controls.Add(this.mlblDoing);
            this.Controls.Add(this.mtxtFilename);
            this.Controls.Add(this.mprgBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HiddenImporter";
            this.Text = "Auto Import";
            this.Move += new System.EventHandler(this.AutoImportFormMove);
            this.Activated += new System.EventHandler(this.AutoImportFormActivated);
            this.ResumeLayout(false);
        }

        #endregion

        private void timDoImportTick(object sender, System.EventArgs e)
        {
            // Switched off first so that messages pumped during the long ImportAll cannot trigger
            // another tick and a second, nested import.
            mtimDoImport.Enabled = false;
            mbimpImport = new AutoImporter();
            mbimpImport.ImportAll(mprgBar, mtxtFilename);
            // SaveAll(false) does not call ResetFlags, so the cache and search dirty flags survive
            // this save.
            if (Settings.IsAutoImportPending)
            {
                Settings.SaveAll(false);
            }
            this.Close();
            this.Dispose();
        }

        private void AutoImportFormActivated(object sender, System.EventArgs e)
        {
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        private void AutoImportFormMove(object sender, System.EventArgs e)
        {
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        private void cmdAbortClick(object sender, System.EventArgs e)
        {
            // The importer exists only after the first tick, so a click before then changes
            // nothing.
            if (mbimpImport != null)
            {
                mbimpImport.mbolAbortRequest = true;
            }
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
