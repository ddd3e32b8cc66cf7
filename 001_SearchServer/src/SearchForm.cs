/*
 * Provides a test window that sends typed commands or script lines to
 * CommandDispatcher.ExecuteCommand and shows what comes back. Each of the two question boxes has
 * its own Go button; both pass the text with 0 and the fixed string "g10_intern", write the
 * returned StringBuilder into the one shared answer box, and put the elapsed seconds in the label
 * beside that button. The script row lets the user pick a .scc file, open it in Notepad or run it
 * line by line through the same dispatcher. A hidden button flips the global Settings.IsDebugMode
 * flag.
 */
namespace DalbeLia.SearchServer {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.IO;
    using DalbeLia.SearchServer;
    using System.Text;
	public class SearchForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelQuestion1;
		private System.Windows.Forms.Button buttonGo1;
		private System.Windows.Forms.Label labelTime1;
		private System.Windows.Forms.TextBox textBoxQuestion1;
		private System.Windows.Forms.TextBox textBoxQuestion2;
		private System.Windows.Forms.Label labelTime2;
		private System.Windows.Forms.Button buttonGo2;
		private System.Windows.Forms.Label labelQuestion2;
		private System.Windows.Forms.RichTextBox richTextBoxAnswer;
		private System.Windows.Forms.Button buttonSwap;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textBoxScriptFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Button buttonRunScript;
		private System.Windows.Forms.Button buttonEditScript;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public SearchForm() {
			//
			// Required for Windows Form Designer support
			//
InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
                if (components != null) {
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( SearchForm ) );
			this.labelQuestion1 = new System.Windows.Forms.Label();
			this.buttonGo1 = new System.Windows.Forms.Button();
			this.labelTime1 = new System.Windows.Forms.Label();
			this.textBoxQuestion1 = new System.Windows.Forms.TextBox();
			this.textBoxQuestion2 = new System.Windows.Forms.TextBox();
			this.labelTime2 = new System.Windows.Forms.Label();
			this.buttonGo2 = new System.Windows.Forms.Button();
			this.labelQuestion2 = new System.Windows.Forms.Label();
			this.richTextBoxAnswer = new System.Windows.Forms.RichTextBox();
			this.buttonSwap = new System.Windows.Forms.Button();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textBoxScriptFile = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.buttonRunScript = new System.Windows.Forms.Button();
			this.buttonEditScript = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.labelQuestion1.Font = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.labelQuestion1.Location = new System.Drawing.Point( 16, 8 );
			this.labelQuestion1.Name = "label1";
			this.labelQuestion1.Size = new System.Drawing.Size( 112, 24 );
			this.labelQuestion1.TabIndex = 0;
			this.labelQuestion1.Text = "Question:";
			// 
			// cmdLetsGo1
			// 
			this.buttonGo1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonGo1.Location = new System.Drawing.Point( 344, 8 );
			this.buttonGo1.Name = "cmdLetsGo1";
			this.buttonGo1.Size = new System.Drawing.Size( 120, 24 );
			this.buttonGo1.TabIndex = 1;
			this.buttonGo1.Text = "Lets go";
			this.buttonGo1.Click += new System.EventHandler( this.ButtonGo1_Click );
			// 
			// lblTimeinfo1
			// 
			this.labelTime1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTime1.Location = new System.Drawing.Point( 488, 16 );
			this.labelTime1.Name = "lblTimeinfo1";
			this.labelTime1.Size = new System.Drawing.Size( 136, 16 );
			this.labelTime1.TabIndex = 2;
			// 
			// txtBox1
			// 
			this.textBoxQuestion1.Location = new System.Drawing.Point( 16, 40 );
			this.textBoxQuestion1.Multiline = true;
			this.textBoxQuestion1.Name = "txtBox1";
			this.textBoxQuestion1.Size = new System.Drawing.Size( 704, 48 );
			this.textBoxQuestion1.TabIndex = 3;
			this.textBoxQuestion1.Text = "";
			// 
			// txtBox2
			// 
			this.textBoxQuestion2.Location = new System.Drawing.Point( 19, 133 );
			this.textBoxQuestion2.Multiline = true;
			this.textBoxQuestion2.Name = "txtBox2";
			this.textBoxQuestion2.Size = new System.Drawing.Size( 704, 48 );
			this.textBoxQuestion2.TabIndex = 7;
			this.textBoxQuestion2.Text = "";
			// 
			// lblTimeInfo2
			// 
			this.labelTime2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelTime2.Location = new System.Drawing.Point( 491, 109 );
			this.labelTime2.Name = "lblTimeInfo2";
			this.labelTime2.Size = new System.Drawing.Size( 136, 16 );
			this.labelTime2.TabIndex = 6;
			// 
			// cmdLetsgo2
			// 
			this.buttonGo2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonGo2.Location = new System.Drawing.Point( 347, 101 );
			this.buttonGo2.Name = "cmdLetsgo2";
			this.buttonGo2.Size = new System.Drawing.Size( 120, 24 );
			this.buttonGo2.TabIndex = 5;
			this.buttonGo2.Text = "Lets go";
			this.buttonGo2.Click += new System.EventHandler( this.ButtonGo2_Click );
			// 
			// label3
			// 
			this.labelQuestion2.Font = new System.Drawing.Font( "Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.labelQuestion2.Location = new System.Drawing.Point( 19, 101 );
			this.labelQuestion2.Name = "label3";
			this.labelQuestion2.Size = new System.Drawing.Size( 112, 24 );
			this.labelQuestion2.TabIndex = 4;
			this.labelQuestion2.Text = "Question:";
			// 
			// rtBoxAnswer
			// 
			this.richTextBoxAnswer.Location = new System.Drawing.Point( 18, 192 );
			this.richTextBoxAnswer.Name = "rtBoxAnswer";
			this.richTextBoxAnswer.Size = new System.Drawing.Size( 710, 280 );
			this.richTextBoxAnswer.TabIndex = 8;
			this.richTextBoxAnswer.Text = "Make your command and click the \"Lets go\" button.";
			// 
			// cmdSwap
			// 
			this.buttonSwap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSwap.Location = new System.Drawing.Point( 672, 104 );
			this.buttonSwap.Name = "cmdSwap";
			this.buttonSwap.Size = new System.Drawing.Size( 72, 24 );
			this.buttonSwap.TabIndex = 9;
			this.buttonSwap.Text = "false";
			this.buttonSwap.Visible = false;
			this.buttonSwap.Click += new System.EventHandler( this.ButtonSwap_Click );
			// 
			// cmdExportFile
			// 
			this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowse.Location = new System.Drawing.Point( 376, 504 );
			this.buttonBrowse.Name = "cmdExportFile";
			this.buttonBrowse.Size = new System.Drawing.Size( 72, 24 );
			this.buttonBrowse.TabIndex = 89;
			this.buttonBrowse.Text = "....Browse";
			this.buttonBrowse.Click += new System.EventHandler( this.ButtonBrowse_Click );
			// 
			// txtExportFile
			// 
			this.textBoxScriptFile.Location = new System.Drawing.Point( 24, 504 );
			this.textBoxScriptFile.Name = "txtExportFile";
			this.textBoxScriptFile.Size = new System.Drawing.Size( 344, 20 );
			this.textBoxScriptFile.TabIndex = 88;
			this.textBoxScriptFile.Text = "";
			this.textBoxScriptFile.TextChanged += new System.EventHandler( this.TextBoxScriptFile_TextChanged );
			// 
			// cmdRunScript
			// 
			this.buttonRunScript.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRunScript.Location = new System.Drawing.Point( 472, 504 );
			this.buttonRunScript.Name = "cmdRunScript";
			this.buttonRunScript.Size = new System.Drawing.Size( 72, 24 );
			this.buttonRunScript.TabIndex = 90;
			this.buttonRunScript.Text = "Run Script";
			this.buttonRunScript.Click += new System.EventHandler( this.ButtonRunScript_Click );
			// 
			// cmd_EditScript
			// 
			this.buttonEditScript.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonEditScript.Location = new System.Drawing.Point( 568, 504 );
			this.buttonEditScript.Name = "cmd_EditScript";
			this.buttonEditScript.Size = new System.Drawing.Size( 72, 24 );
			this.buttonEditScript.TabIndex = 91;
			this.buttonEditScript.Text = "Edit Script";
			this.buttonEditScript.Click += new System.EventHandler( this.ButtonEditScript_Click );
			// 
			// scrSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 760, 541 );
			this.Controls.Add( this.buttonEditScript );
			this.Controls.Add( this.buttonRunScript );
			this.Controls.Add( this.buttonBrowse );
			this.Controls.Add( this.textBoxScriptFile );
			this.Controls.Add( this.textBoxQuestion2 );
			this.Controls.Add( this.textBoxQuestion1 );
			this.Controls.Add( this.buttonSwap );
			this.Controls.Add( this.richTextBoxAnswer );
			this.Controls.Add( this.labelTime2 );
			this.Controls.Add( this.buttonGo2 );
			this.Controls.Add( this.labelQuestion2 );
			this.Controls.Add( this.labelTime1 );
			this.Controls.Add( this.buttonGo1 );
			this.Controls.Add( this.labelQuestion1 );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "scrSelect";
			this.Text = "Contoso-Search Server - Select";
			this.Load += new System.EventHandler( this.SearchForm_Load );
			this.ResumeLayout( false );
		}
		#endregion

		private void ButtonGo1_Click( object sender , System.EventArgs e )
		{
			// Wall-clock time of day before the call; paired with t2 below, it times both the
			// dispatch and the answer box update.
			System.TimeSpan t1 = System.DateTime.Now.TimeOfDay;
							
			string g10 = "g10_intern";
			System.Text.StringBuilder answer = CommandDispatcher.ExecuteCommand( this.textBoxQuestion1.Text , 0 , g10 );						
			this.richTextBoxAnswer.Text = answer.ToString();		
						
			System.TimeSpan t2 = System.DateTime.Now.TimeOfDay;
			// The difference in milliseconds is divided by 1000 and shown with four decimals, so
			// 1234.5 ms becomes "1.2345 s".
			double tlong =  t2.TotalMilliseconds - t1.TotalMilliseconds;
			string diffTime = string.Format( "{0:F4} s" , tlong / 1000 );
			this.labelTime1.Text = diffTime;
		}

		/// <summary>
		/// Works like ButtonGo1_Click but reads the second question box and reports its time in the
		/// second label.
		/// </summary>
		private void ButtonGo2_Click( object sender , System.EventArgs e )
		{
			System.TimeSpan t1 = System.DateTime.Now.TimeOfDay;

			string g10 = "g10_intern";
			System.Text.StringBuilder answer = CommandDispatcher.ExecuteCommand( this.textBoxQuestion2.Text , 0 , g10 );						
			this.richTextBoxAnswer.Text = answer.ToString();		

			System.TimeSpan t2 = System.DateTime.Now.TimeOfDay;
			double tlong =  t2.TotalMilliseconds - t1.TotalMilliseconds;
			string diffTime = string.Format( "{0:F4} s" , tlong / 1000 );
			this.labelTime2.Text = diffTime;
		}

		/// <summary>
		/// Toggles the global debug flag and shows its new value as the button caption; the button
		/// starts hidden with the caption "false".
		/// </summary>
		private void ButtonSwap_Click( object sender , System.EventArgs e )
		{
			Settings.IsDebugMode = !Settings.IsDebugMode;
			this.buttonSwap.Text = Settings.IsDebugMode.ToString();
		}

		private void SearchForm_Load( object sender , System.EventArgs e )
		{		
		}

		private void TextBoxScriptFile_TextChanged( object sender , System.EventArgs e )
		{
		}

		public static string StartupMessage = "";

		private void ButtonBrowse_Click( object sender , System.EventArgs e ) {
		    string extensions = "Script-File (*.scc)|*.scc";
		    this.openFileDialog.Filter = extensions;
		    // The start folder is joined by plain concatenation, so DataFolder has to end with a
		    // path separator for this to point inside it.
		    this.openFileDialog.InitialDirectory = Settings.DataFolder + "Script";
		    this.openFileDialog.DefaultExt = "scc";
		    // With CheckFileExists off, the dialog also accepts the name of a file that does not
		    // exist yet.
		    this.openFileDialog.CheckFileExists = false;
		    // The dialog result is not checked; whatever FileName holds afterwards is copied into
		    // the path box.
		    this.openFileDialog.ShowDialog();
		    this.textBoxScriptFile.Text = this.openFileDialog.FileName;
		}
		
		private void ButtonRunScript_Click( object sender , System.EventArgs e ) {
            string g10 = "g10_intern";
            // Paths shorter than three characters are ignored without any message.
            if ( this.textBoxScriptFile.Text.Length < 3 )
                return;

		    string line;
		    FileInfo scriptFile = new FileInfo( this.textBoxScriptFile.Text );
		    if ( scriptFile.Exists ) {
		        // Encoding.Default reads the script in the system's ANSI code page.
		        StreamReader sr = new StreamReader( this.textBoxScriptFile.Text , System.Text.Encoding.Default );

                while ( (line = sr.ReadLine()) != null ) {

		            // Strips "//" comments. A marker at column 0 blanks the line; otherwise the
		            // text is cut at f-1, which also drops the character before the marker: for
		            // "find x //note", f is 7 and the kept part is "find x".
		            int f = line.IndexOf("//");
		            if ( f == 0 ) {
		                line = "";
		            } else if ( f > 0 ) {
		                line = line.Substring(0 , f-1 );
		            }

		            // Blank and comment-only lines are skipped; each remaining line is echoed into
		            // the second question box and dispatched, and the answer it returns is not
		            // displayed.
		            if ( line.Length > 0 ) {
                        textBoxQuestion2.Text = line;
		                textBoxQuestion1.Refresh();
		                CommandDispatcher.ExecuteCommand( textBoxQuestion2.Text , 0 , g10 );
		            }

		        }

		        sr.Close();
		    }
		}
		
		/// <summary>
		/// The path is quoted so that a file name containing spaces reaches Notepad as one
		/// argument.
		/// </summary>
		private void ButtonEditScript_Click( object sender , System.EventArgs e ) {
            // oeffnet scc - datei in Editor
            Process.Start("notepad.exe" , "\"" + this.textBoxScriptFile.Text + "\"" );
        }
    }
}
