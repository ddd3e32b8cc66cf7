/*
 * Gives a small window for trying the sound index by hand, each button working through the shared
 * Settings.WordlistStore.Sound instance. Words shows descriptions and sound-alike words for the
 * entered word or '*' pattern, Kalk turns the upper-left text into a code in the upper-right box,
 * and Show searches the index with that box's text, so a code from Kalk can be looked up directly
 * or, with '*', as a prefix. A hidden Fill List button rebuilds the index and reports how long it
 * took.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DalbeLia.SearchServer;


namespace DalbeLia.SearchServer
{
    /// <summary>
    /// Summary description for SoundExShow.
    /// </summary>
    public class SoundExForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtWords;
        private System.Windows.Forms.Button cmdWords;
        private System.Windows.Forms.RichTextBox rtfBox;
        private System.Windows.Forms.Button cmdKalk;
        private System.Windows.Forms.TextBox txtOrg;
        private System.Windows.Forms.TextBox txtSoundEx;
        private System.Windows.Forms.Button cmdFillList;
        private System.Windows.Forms.Button cmdShowList;
        private System.ComponentModel.Container components = null;

        public SoundExForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoundExForm));
            txtWords = new System.Windows.Forms.TextBox();
            cmdWords = new System.Windows.Forms.Button();
            rtfBox = new System.Windows.Forms.RichTextBox();
            cmdKalk = new System.Windows.Forms.Button();
            txtOrg = new System.Windows.Forms.TextBox();
            txtSoundEx = new System.Windows.Forms.TextBox();
            cmdFillList = new System.Windows.Forms.Button();
            cmdShowList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtWords.Location = new System.Drawing.Point(152, 48);
            this.txtWords.Name = "txtWords";
            this.txtWords.Size = new System.Drawing.Size(200, 20);
            this.txtWords.TabIndex = 12;
            this.txtWords.Text = "";
            this.cmdWords.Location = new System.Drawing.Point(40, 48);
            this.cmdWords.Name = "cmdWords";
            this.cmdWords.Size = new System.Drawing.Size(96, 24);
            this.cmdWords.TabIndex = 11;
            this.cmdWords.Text = "Words";
            this.cmdWords.Click += new System.EventHandler(this.cmdWords_Click);
            this.rtfBox.Location = new System.Drawing.Point(40, 88);
            this.rtfBox.Name = "rtfBox";
            this.rtfBox.Size = new System.Drawing.Size(560, 288);
            this.rtfBox.TabIndex = 13;
            this.rtfBox.Text = "Soundlist calkulated!";
            this.cmdKalk.Location = new System.Drawing.Point(288, 8);
            this.cmdKalk.Name = "cmdKalk";
            this.cmdKalk.Size = new System.Drawing.Size(96, 24);
            this.cmdKalk.TabIndex = 14;
            this.cmdKalk.Text = "Kalk -->";
            this.cmdKalk.Click += new System.EventHandler(this.cmdKalk_Click);
            this.txtOrg.Location = new System.Drawing.Point(64, 8);
            this.txtOrg.Name = "txtOrg";
            this.txtOrg.Size = new System.Drawing.Size(200, 20);
            this.txtOrg.TabIndex = 15;
            this.txtOrg.Text = "";
            this.txtSoundEx.Location = new System.Drawing.Point(416, 8);
            this.txtSoundEx.Name = "txtSoundEx";
            this.txtSoundEx.Size = new System.Drawing.Size(200, 20);
            this.txtSoundEx.TabIndex = 16;
            this.txtSoundEx.Text = "";
            this.cmdFillList.Location = new System.Drawing.Point(552, 48);
            this.cmdFillList.Name = "cmdFillList";
            this.cmdFillList.Size = new System.Drawing.Size(88, 24);
            this.cmdFillList.TabIndex = 17;
            this.cmdFillList.Text = "Fill List";
            this.cmdFillList.Visible = false;
            this.cmdFillList.Click += new System.EventHandler(this.cmdFillList_Click);
            this.cmdShowList.Location = new System.Drawing.Point(424, 48);
            this.cmdShowList.Name = "cmdShowList";
            this.cmdShowList.Size = new System.Drawing.Size(96, 24);
            this.cmdShowList.TabIndex = 18;
            this.cmdShowList.Text = "Show";
            this.cmdShowList.Click += new System.EventHandler(this.cmdShowList_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(648, 397);
            this.Controls.Add(this.cmdShowList);
            this.Controls.Add(this.cmdFillList);
            this.Controls.Add(this.txtSoundEx);
            this.Controls.Add(this.txtOrg);
            this.Controls.Add(this.cmdKalk);
            this.Controls.Add(this.rtfBox);
            this.Controls.Add(this.txtWords);
            this.Controls.Add(this.cmdWords);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SoundExShow";
            this.Text = "SoundExShow";
            this.ResumeLayout(false);
        }
        #endregion

        private void cmdWords_Click(object sender, System.EventArgs e)
        {
            string rs = "";
            // An empty box is caught here, before ShowWordSounds would set error 701.
            if (this.txtWords.Text.Length < 1)
            {
                rtfBox.Text = "Please select a word!";
                return;
            }
            rs = Settings.WordlistStore.Sound.ShowWordSounds( this.txtWords.Text, 0 );
            rtfBox.Text =  rs ;
        }

        private void cmdKalk_Click(object sender, System.EventArgs e)
        {
            // Uses the same method number as GetSoundForWord, so the code shown has the form of
            // the index keys.
            string rs = Settings.WordlistStore.Sound.EncodeByMethod( this.txtOrg.Text, ServerError.MinWordLength );
            this.txtSoundEx.Text = rs;

        }

        private void cmdFillList_Click(object sender, System.EventArgs e)
        {
            string rs = "";
            TimeSpan tm, tm2;
            DateTime dt;

            
            dt = DateTime.Now;
            tm = dt.TimeOfDay;
            rs = Settings.WordlistStore.Sound.BuildSoundList();
            dt = DateTime.Now;
            tm2 = dt.TimeOfDay;
           
            double Need;
            // Elapsed time is the difference of two times of day in milliseconds, divided by 1000
            // for seconds.
            Need = (tm2.TotalMilliseconds - tm.TotalMilliseconds);

            rs = "\nNeeded Time:" + Need / 1000 + " Seconds for Creating List\n" + rs;
            rtfBox.Text = rs;
        }

        private void cmdShowList_Click(object sender, System.EventArgs e)
        {
            string rs = "";

            rs = Settings.WordlistStore.Sound.SearchByPrefix( this.txtSoundEx.Text, 1);

            rtfBox.Text = rs;
        }
    }
}
