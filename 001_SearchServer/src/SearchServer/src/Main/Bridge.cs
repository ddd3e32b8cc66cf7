/*
 * Hosts a Windows Forms window that turns HTTP GET requests into XML responses for the search
 * server and shows recent activity. HandleCommand reads the cmd argument and splits off its first
 * word as the command. It looks that word up in a lazily built name-to-number table in
 * CommandRegistry and, in most branches, hands the command and its arguments to
 * CommandDispatcher.ExecuteCommand, wrapping the result in header and body elements under a
 * configurable root. Many branches temporarily override static flags in Settings or ServerError
 * from request parameters and restore them afterwards, because that state is shared by every
 * request. ServerError holds the error for the current request; its XML is captured into the
 * response before ClearError resets it. RefreshOutput renders a static ten-slot ring buffer of
 * recent results, and the timing labels keep a running average across all requests.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace DalbeLia.SearchServer {
	[Serializable]
	public partial class BridgeForm : System.Windows.Forms.Form {
		/// <summary>
		/// Ten-slot ring buffer of recent results. It is static, so all instances share it;
		/// RecentIndex marks the slot where RefreshOutput stops.
		/// </summary>
		public static string[] RecentResults = new string[10];
		/// <summary>
		/// Parallel ten-slot buffer for commands, reset alongside RecentResults in the constructor.
		/// </summary>
		public static string[] RecentCommands = new string[10];
		/// <summary>
		/// Position in the ring buffers, kept between 0 and 9. RefreshOutput starts one slot before
		/// it and walks backwards until it reaches this value again, so a value outside that range
		/// would never end its loop.
		/// </summary>
		public static int RecentIndex = 0;
		/// <summary>
		/// Copy of the average-time text shown in lbldurchschnitt. It is updated at the end of
		/// every HandleCommand call, so other code can read it without touching the control.
		/// </summary>
		public string LastAverageTime = "";
		/// <summary>
		/// Requests-per-second text matching lblRps, computed as the reciprocal of the same running
		/// average.
		/// </summary>
		public string LastRequestsPerSecond = "";
        /// <summary>
        /// Shows the text built by RefreshOutput, newest result first.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtBridge;
        private System.Windows.Forms.Button btnToggle;
		/// <summary>
		/// Public but read-only to the user, so its Text can only change from code.
		/// </summary>
		public System.Windows.Forms.TextBox PortTextBox;
        private System.Windows.Forms.Label lblTimeInfo;
        /// <summary>
        /// Receives the full XML response when chkShowOutput is checked.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtOutput;
        private System.Windows.Forms.CheckBox chkShowParameter;
        /// <summary>
        /// Read at the end of HandleCommand to decide whether to mirror each response into
        /// rtOutput.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowOutput;
		private System.Windows.Forms.Label lblRps;
        private System.Windows.Forms.Label lbldurchschnitt;
        /// <summary>
        /// Its CheckedChanged handler copies the check state into DebugLogger.IsInitialized.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDebug;
        /// <summary>
        /// Designer container released in Dispose; Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Flipped by btnToggle_Click; the button caption always names the opposite action.
		/// </summary>
		public static bool OutputEnabled = true;
		public static bool Initialized = true;

		/// <summary>
		/// Builds the controls, then blanks every slot of both static ring buffers. Because the
		/// buffers are static, creating another form also clears the history seen by any existing
		/// one.
		/// </summary>
		public BridgeForm() {
			InitializeComponent();

			for(int i = 0; i < 10; i++) {
				RecentResults[i] = "";
				RecentCommands[i] = "";
			}
			Initialized = true;
		}

		/// <summary>
		/// Standard disposal pattern: designer components are released only when disposing is true,
		/// then the base form releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. It creates the controls, places them at fixed pixel
		/// positions, wires the click and change handlers and loads the window icon from the form's
		/// resources, with layout suspended until every control is added.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BridgeForm));
			this.rtBridge = new System.Windows.Forms.RichTextBox();
			this.btnToggle = new System.Windows.Forms.Button();
			this.PortTextBox = new System.Windows.Forms.TextBox();
			this.lblTimeInfo = new System.Windows.Forms.Label();
			this.rtOutput = new System.Windows.Forms.RichTextBox();
			this.chkShowParameter = new System.Windows.Forms.CheckBox();
			this.chkShowOutput = new System.Windows.Forms.CheckBox();
			this.lblRps = new System.Windows.Forms.Label();
			this.lbldurchschnitt = new System.Windows.Forms.Label();
			this.chkDebug = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// rtBridge
			// 
			this.rtBridge.Location = new System.Drawing.Point(16, 80);
			this.rtBridge.Name = "rtBridge";
			this.rtBridge.Size = new System.Drawing.Size(632, 160);
			this.rtBridge.TabIndex = 0;
			this.rtBridge.Text = "Waiting for Commands over the LAN";
			// 
			// btnToggle
			// 
			this.btnToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnToggle.Location = new System.Drawing.Point(16, 8);
			this.btnToggle.Name = "btnToggle";
			this.btnToggle.Size = new System.Drawing.Size(144, 24);
			this.btnToggle.TabIndex = 1;
			this.btnToggle.Text = "Stop Output";
			this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
			// 
			// PortTextBox
			// 
			this.PortTextBox.Location = new System.Drawing.Point(488, 8);
			this.PortTextBox.Name = "txtPort";
			this.PortTextBox.ReadOnly = true;
			this.PortTextBox.Size = new System.Drawing.Size(120, 20);
			this.PortTextBox.TabIndex = 2;
			this.PortTextBox.Text = "";
			this.PortTextBox.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
			// 
			// lblTimeInfo
			// 
			this.lblTimeInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTimeInfo.Location = new System.Drawing.Point(312, 8);
			this.lblTimeInfo.Name = "lblTimeInfo";
			this.lblTimeInfo.Size = new System.Drawing.Size(120, 24);
			this.lblTimeInfo.TabIndex = 3;
			this.lblTimeInfo.Text = "TimeInfo";
			// 
			// rtOutput
			// 
			this.rtOutput.Location = new System.Drawing.Point(16, 264);
			this.rtOutput.Name = "rtOutput";
			this.rtOutput.Size = new System.Drawing.Size(632, 192);
			this.rtOutput.TabIndex = 4;
			this.rtOutput.Text = "";
			// 
			// chkShowParameter
			// 
			this.chkShowParameter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkShowParameter.Location = new System.Drawing.Point(184, 8);
			this.chkShowParameter.Name = "chkShowParameter";
			this.chkShowParameter.Size = new System.Drawing.Size(120, 16);
			this.chkShowParameter.TabIndex = 5;
			this.chkShowParameter.Text = "Show Parameter";
			// 
			// chkShowOutput
			// 
			this.chkShowOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkShowOutput.Location = new System.Drawing.Point(184, 24);
			this.chkShowOutput.Name = "chkShowOutput";
			this.chkShowOutput.Size = new System.Drawing.Size(120, 24);
			this.chkShowOutput.TabIndex = 6;
			this.chkShowOutput.Text = "Show Output";
			// 
			// lblRps
			// 
			this.lblRps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRps.Location = new System.Drawing.Point(312, 40);
			this.lblRps.Name = "lblRps";
			this.lblRps.Size = new System.Drawing.Size(120, 24);
			this.lblRps.TabIndex = 7;
			this.lblRps.Text = "Request per Second";
			// 
			// lbldurchschnitt
			// 
			this.lbldurchschnitt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbldurchschnitt.Location = new System.Drawing.Point(440, 40);
			this.lbldurchschnitt.Name = "lbldurchschnitt";
			this.lbldurchschnitt.Size = new System.Drawing.Size(120, 24);
			this.lbldurchschnitt.TabIndex = 8;
			this.lbldurchschnitt.Text = "~";
			// 
			// chkDebug
			// 
			this.chkDebug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkDebug.Location = new System.Drawing.Point(184, 45);
			this.chkDebug.Name = "chkDebug";
			this.chkDebug.Size = new System.Drawing.Size(120, 24);
			this.chkDebug.TabIndex = 9;
			this.chkDebug.Text = "Debug to File";
			this.chkDebug.CheckedChanged += new System.EventHandler(this.chkLog_CheckedChanged);
			// 
			// BridgeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(664, 493);
			this.Controls.Add(this.chkDebug);
			this.Controls.Add(this.lbldurchschnitt);
			this.Controls.Add(this.lblRps);
			this.Controls.Add(this.chkShowOutput);
			this.Controls.Add(this.chkShowParameter);
			this.Controls.Add(this.rtOutput);
			this.Controls.Add(this.lblTimeInfo);
			this.Controls.Add(this.PortTextBox);
			this.Controls.Add(this.btnToggle);
			this.Controls.Add(this.rtBridge);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Bridge";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EVVAREL-Search Server - Bridge";
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Toggles the static OutputEnabled flag and swaps the caption; for example, clicking while
        /// output is on sets the flag to false and shows "Start Output".
        /// </summary>
        private void btnToggle_Click(object sender, System.EventArgs e) {
			if (OutputEnabled) {
				OutputEnabled = false;
				this.btnToggle.Text = "Start Output";
			} else {
				OutputEnabled = true;
				this.btnToggle.Text = "Stop Output";
			}
		}
		
		/// <summary>
		/// Lists recent results newest first, one per line, by reading the ring buffer backwards
		/// and wrapping from 0 to 9. It returns at once while the form is hidden, so no text is
		/// built for an invisible box.
		/// </summary>
		public void RefreshOutput() {
            if (Visible == false) {
                return;
            }
            int i;
            string result = "";

            // Begins at the most recently written slot, one before RecentIndex, wrapping to 9 when
            // RecentIndex is 0.
            i = RecentIndex - 1;
            if (i < 0) {
                i = 9;
            }
            // Stops on reaching RecentIndex itself, so nine slots are listed; with RecentIndex 3
            // the order is 2, 1, 0, 9, 8, 7, 6, 5, 4.
            while (i != RecentIndex) {
                result = result + RecentResults[i] + "\n";
                i--;
                if (i < 0) {
                    i = 9;
                }
            }
            // Refresh forces an immediate repaint instead of waiting for the message loop.
            this.rtBridge.Text = result;
            this.rtBridge.Refresh();
		}

		/// <summary>
		/// Returns the XML response for one request. The SortedList holds the GET parameters by
		/// name, and each lookup uses IndexOfKey followed by GetByIndex, which throws
		/// ArgumentOutOfRangeException when the index is -1.
		/// </summary>
		public string HandleCommand(SortedList HttpGetArguments, string ArchivePath) {
			// One-time lazy setup. The table maps each lowercase command name to its case number
			// in the switch below, so adding a command needs both a new entry here and a matching
			// case; once the table is assigned, later calls skip this block.
			if(CommandRegistry.Commands == null) {
				// A capacity of 100 with a load factor of 0.5 leaves ample room for the 49 names
				// added.
				Hashtable lOHLtmp = new Hashtable(100, 0.5f);

				lOHLtmp.Add("fetch",			0);
				lOHLtmp.Add("fetchteaser",		1);
				lOHLtmp.Add("getproperties",	2);
				lOHLtmp.Add("addproperties",	3);
				lOHLtmp.Add("select",			4);
				lOHLtmp.Add("rankselect",	5);
				lOHLtmp.Add("asso", 			6);
				lOHLtmp.Add("wordlist", 		7);
				lOHLtmp.Add("getuncpath", 		8);
				lOHLtmp.Add("getfrompath", 		9);
				lOHLtmp.Add("buildinfotree", 	10);
				lOHLtmp.Add("buildcouplefields",11);
				lOHLtmp.Add("setdoubles", 		12);
				lOHLtmp.Add("sethide", 			13);
				lOHLtmp.Add("setsoft", 			14);
				lOHLtmp.Add("setcleaner", 		15);
				lOHLtmp.Add("setcouple", 		16);
				lOHLtmp.Add("setsynonym", 		17);
				lOHLtmp.Add("readstruct", 		18);
				lOHLtmp.Add("readstructtemplate",19);
				lOHLtmp.Add("swapstruct", 		20);
				lOHLtmp.Add("define", 			21);
				lOHLtmp.Add("math", 			22);
				lOHLtmp.Add("soundslike", 		23);
				lOHLtmp.Add("loginid", 			24);
				lOHLtmp.Add("opendb", 			25);
				lOHLtmp.Add("closedb", 			26);
				lOHLtmp.Add("insert", 			27);
				lOHLtmp.Add("insertdata", 		28);
				lOHLtmp.Add("updatedata", 		29);
				lOHLtmp.Add("insertstruct", 		30);
				lOHLtmp.Add("insertstructrelation", 31);
				lOHLtmp.Add("deletehandle", 		32);
				lOHLtmp.Add("deletebyarchiv", 		33);
				lOHLtmp.Add("hidehandle", 		34);				
				lOHLtmp.Add("versioninarchiv", 		35);
				lOHLtmp.Add("isstopword", 		36);
				lOHLtmp.Add("isalive", 		   37);
				lOHLtmp.Add("_g10int_serverinfo", 38);
				lOHLtmp.Add("_g10int_getstructdesc", 39);
				lOHLtmp.Add("_g10int_get_random_words", 40);
				lOHLtmp.Add("_g10internalerror", 41);
				lOHLtmp.Add("_g10showconsole", 42);
				lOHLtmp.Add("_g10hideconsole", 43);
				lOHLtmp.Add("_g10showimporter", 44);
				lOHLtmp.Add("_g10startautoimporter", 45);
				lOHLtmp.Add("_g10hideimporter", 46);
				lOHLtmp.Add("_g10killserver", 47);
				lOHLtmp.Add("_g10loaddatabase", 48);

				// Stored in the static CommandRegistry, so every form instance shares one table.
				CommandRegistry.Commands = lOHLtmp;
			}

			int i;
			string result;

			i = 0;
			int t = -1;

			// Started before parsing, so the reported time covers argument handling, dispatch and
			// XML assembly up to timer.Stop after the switch.
			HighResolutionTimer timer = new HighResolutionTimer();
			timer.Start();
			
			string cmd;
			string args;
			string szCmd;
			string routput;

			routput = "";
			string body;
			string header;
			string body_post;
			string header_post;
			string result_pre;
			string result_post;

			// The cmd parameter is required. Without it, GetByIndex(-1) throws before the try
			// block below, so the exception reaches the caller instead of becoming an error
			// response.
			i = HttpGetArguments.IndexOfKey("cmd");
			szCmd = HttpGetArguments.GetByIndex(i).ToString();
			// Splits at the first space: "Select foo bar" gives cmd "select" and args "foo bar".
			// Only the command word is lowercased, and with no space args is empty.
			t = szCmd.IndexOf(" ");
			if (t > -1) {
				cmd = szCmd.Substring(0, t).ToLower();
				args = szCmd.Substring(t + 1);
			} else {
				cmd = szCmd.ToLower();
				args = "";
			}

			// Logs the normalized command before dispatch, tagged "out", together with the full
			// parameter list.
			LogServerMsgLn(cmd + " " + args, "out", HttpGetArguments);

			// Optional; when it is absent, GlobalSessionID keeps its initial value and is passed
			// on unchanged.
			i = HttpGetArguments.IndexOfKey("sessionid");
			string GlobalSessionID = "";
			if (i > -1) {
				GlobalSessionID = HttpGetArguments.GetByIndex(i).ToString();
			}

			// Reused per branch: it is the start position for select and getfrompath, and the word
			// count for asso.
			int assoselectstart = 0;
			StringBuilder sb;
			string hits, part2;
			string[] mhits;
			int j = 0;
			int iCount = 0;
            // Output mode passed to every ExecuteCommand call; it defaults to 1.
            int iCountPara = 1;

            // _g10_root can replace the root element name per request, and both the opening and
            // closing tags use the same value.
            string para_root = "root";
            if((i = HttpGetArguments.IndexOfKey("_g10_root")) > -1) {
                para_root = HttpGetArguments.GetByIndex(i).ToString();
            }

			// Response layout: XML declaration and root open, then error XML, header, body and
			// root close, joined in that order at the end.
			header = "<_g10_header>\n"; 
			header_post = "</_g10_header>\n";
			body = "<_g10_body>\n"; 
			body_post = "</_g10_body>\n";
			result_pre = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n<" + para_root + ">\n" ;
			result_post = "</" + para_root + ">\n";

			if((i = HttpGetArguments.IndexOfKey("_g10_omode")) > -1) {
				// Parsed outside the try block, so a non-numeric _g10_omode throws to the caller.
				iCountPara = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
			} else {
				iCountPara = 1;			
			}
			try {
			// Unknown names yield null and reach the default branch through -1. The cast relies on
			// each stored value being a boxed int, as every entry above is.
			object cmdNumber = CommandRegistry.Commands[cmd];
			switch(cmdNumber != null ? (int)cmdNumber : -1){
				case 0:
					//  fetch     
					bool OBZwS;
					// Each override below follows one pattern: save the current static value,
					// replace it only when the request carries the parameter, and restore it in
					// finally, so the next request does not inherit it even if the command throws.
					OBZwS = ServerError.Instance.IsRecording; 
					if((i = HttpGetArguments.IndexOfKey("_g10_showwholestruct")) > -1) {
						ServerError.Instance.IsRecording = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					bool OBSP;
					OBSP = Settings.IsPdfMode; 
					// The parameter names do not match the flags they set (_g10_showProperty sets
					// Settings.IsPdfMode, _g10_swapstruct sets IsDebugMode, and so on), so check
					// this mapping before renaming either side.
					if((i = HttpGetArguments.IndexOfKey("_g10_showProperty")) > -1) {
                        Settings.IsPdfMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					bool OBSS;
					OBSS = Settings.IsDebugMode; 
					if((i = HttpGetArguments.IndexOfKey("_g10_swapstruct")) > -1) {
						Settings.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					bool ODM;
					ODM = Settings.IsLanguageSwitched; 
					if((i = HttpGetArguments.IndexOfKey("_g10_doublemode")) > -1) {
						Settings.IsLanguageSwitched = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					bool OMDM;
					OMDM = Settings.IsUnicodeText; 
					if((i = HttpGetArguments.IndexOfKey("_g10_masterdoublemode")) > -1) {
						Settings.IsUnicodeText = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					try {
					// The dispatcher receives the command rebuilt from its lowercase name and the
					// original argument text.
					sb = CommandDispatcher.ExecuteCommand("fetch " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString() + "\n";

					// Captured inside the try, so the error XML reflects this command before the
					// flags are restored.
					routput = ServerError.BuildErrorXml();

					} finally {
					ServerError.Instance.IsRecording = OBZwS;
					Settings.IsPdfMode = OBSP; Settings.IsDebugMode = OBSS;
					Settings.IsLanguageSwitched = ODM; Settings.IsUnicodeText = OMDM;
					}
					break;
				case 1:
					//  fetchteaser
					OBZwS = ServerError.Instance.IsRecording; 
					// Only the _g10_showwholestruct override applies here, and it is restored
					// before the result is used.
					if((i = HttpGetArguments.IndexOfKey("_g10_showwholestruct")) > -1) {
						ServerError.Instance.IsRecording = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					try {
						sb = CommandDispatcher.ExecuteCommand("fetchteaser " + args, iCountPara, GlobalSessionID);
					} finally {
						ServerError.Instance.IsRecording = OBZwS;
					}
					// Runs after finally; if ExecuteCommand throws, the catch below handles it and
					// this line is not reached.
					body = body + sb.ToString() + "\n";
					routput = ServerError.BuildErrorXml();
					break;
				case 2:
					//  getproperties
					sb = CommandDispatcher.ExecuteCommand("getproperties " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString() + "\n";
					routput = ServerError.BuildErrorXml();
					break;
				case 3:
					//  addproperties
					sb = CommandDispatcher.ExecuteCommand("addproperties " + args, iCountPara, GlobalSessionID);
					// The result is wrapped in a NewHandles element rather than appended bare.
					body = body + "<NewHandles>" + sb.ToString() + "</NewHandles>\n";
					routput = ServerError.BuildErrorXml();
					break;
				case 4:
					//  select
					StringBuilder ID;
					// Collects the selected page of handles for the body.
					ID = new StringBuilder();
					bool OHL, OUS, OWS, OWT, OSWP;
					OHL = Settings.IsHighlightDirty; 
					if((i = HttpGetArguments.IndexOfKey("_g10_highlightlist")) > -1) {
						Settings.IsHighlightDirty = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					// A fresh builder replaces the previous list, so highlight text from an
					// earlier request is not carried over. Its contents after the command are
					// written to the header.
					if(Settings.IsHighlightDirty) {
						Settings.para_HighlightList = null;
						Settings.para_HighlightList = new StringBuilder();
					}
					OUS = Settings.IsBackupDue; 
					// _g10_usesynonyme, _g10_withstruct, _g10_withtime and _g10_selectwithpath set
					// Settings.IsBackupDue, IsRestartNeeded, IsExportRunning and IsTrialMode
					// respectively. The handle loop below reads IsRestartNeeded and
					// IsExportRunning to decide which extras to append.
					if((i = HttpGetArguments.IndexOfKey("_g10_usesynonyme")) > -1) {
						Settings.IsBackupDue = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					OWS = Settings.IsRestartNeeded; 
					if((i = HttpGetArguments.IndexOfKey("_g10_withstruct")) > -1) {
						Settings.IsRestartNeeded = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					OWT = Settings.IsExportRunning; 
					if((i = HttpGetArguments.IndexOfKey("_g10_withtime")) > -1) {
						Settings.IsExportRunning = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					OSWP = Settings.IsTrialMode; 
					if((i = HttpGetArguments.IndexOfKey("_g10_selectwithpath")) > -1) {
						Settings.IsTrialMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					// Copied into Settings.LastSearchText without saving the old value, so it
					// stays set after the request.
					if((i = HttpGetArguments.IndexOfKey("_g10_theselectpaths")) > -1) {
						Settings.LastSearchText = HttpGetArguments.GetByIndex(i).ToString();
					}

					try {
					sb = CommandDispatcher.ExecuteCommand("select " + args, iCountPara, GlobalSessionID);

					routput = ServerError.BuildErrorXml();
					// Hit parsing runs only on success; on error the response carries just the
					// error XML and an empty body.
					if(!ServerError.HasError()) {
						// The dispatcher text is read as a count, then " Hits ", then
						// semicolon-separated handles. For "5 Hits 11;12;13;14;15", t is 1, the
						// count is "5", and the list starts at t + 6.
						t = sb.ToString().IndexOf(" Hits");
						
						hits = sb.ToString().Substring(0, t);
						header = header + "<_g10_HitCount>" + hits + "</_g10_HitCount>\n";
						if(Settings.IsHighlightDirty) {
							header += "<_g10_HighLightList>" + XmlEscaper.Escape(Settings.para_HighlightList.ToString()) + "</_g10_HighLightList>\n";
						}
						ID.Append("<_g10_Handles>");

						// The start position is one-based and defaults to 1; the page size
						// defaults to 100.
						if((i = HttpGetArguments.IndexOfKey("_g10_hdlstart")) > -1) {
							assoselectstart = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
						} else {
							assoselectstart = 1;
						}

						if((i = HttpGetArguments.IndexOfKey("_g10_hdlrange")) > -1) {
							iCount = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
						} else {
							iCount = 100;
						}

						// Reuses hits, which until now held the count, for the handle list that
						// follows " Hits ".
						hits = sb.ToString().Substring(t + 6);
						mhits = hits.Split(';');

						// Clamps the page so the loop stays inside mhits. With 5 handles, start 2
						// and range 100, iCount becomes 3, so j runs from 1 to 3 and emits the
						// second to fourth handles.
						if(iCount > (mhits.Length - assoselectstart)) {
							iCount = mhits.Length - assoselectstart;
						}

						Neuronen.FatherEntry s;
						// One entry object is reused for every handle, passed into ReadFatherEntry
						// and replaced by its return value.
						s = new Neuronen.FatherEntry(0);

						for(j = assoselectstart - 1; j < assoselectstart + iCount - 1; j++) {
							// The first emitted handle gets no leading semicolon.
							if (j == assoselectstart - 1) {
								ID.Append(mhits[j]);
							} else {
								ID.Append(";" + mhits[j]);
							}
							// With _g10_withstruct each handle becomes handle:Masterstrukt, and
							// with _g10_withtime a further :time is added, giving a form like
							// "12:4:638" when both are on.
							if(Settings.IsRestartNeeded) {
								s = Neuronen.ReadFatherEntry(Convert.ToInt32(mhits[j]), s);
								ID.Append(":" + s.Masterstrukt.ToString());
							}
							if(Settings.IsExportRunning) {
								long lctime = Settings.TimeIndexer.GetTimeFromHandle(Convert.ToInt32(mhits[j]));
								ID.Append(":" + lctime.ToString());
							}
						}

						ID.Append("</_g10_Handles>\n");
						body = body + ID.ToString();
						// The header reports the clamped page size, not the requested one, along
						// with the start position.
						header += "<_g10_HandleRange>" + iCount + "</_g10_HandleRange>\n" + "<_g10_HandleStartPos>" + assoselectstart + "</_g10_HandleStartPos>\n";
					}
					} finally {
					Settings.IsHighlightDirty = OHL;
					Settings.IsBackupDue = OUS; Settings.IsRestartNeeded = OWS;
					Settings.IsExportRunning = OWT; Settings.IsTrialMode = OSWP;
					}
					break;
				case 5:
					//  rankselect
					bool ORHL, ORWS;
					int OXS, OYS;
					ORHL = Settings.IsHighlightDirty; 
					if((i = HttpGetArguments.IndexOfKey("_g10_highlightlist")) > -1) {
						Settings.IsHighlightDirty = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					if(Settings.IsHighlightDirty) {
						Settings.para_HighlightList = null;
						Settings.para_HighlightList = new StringBuilder();
					}
					// Here _g10_hdlstart and _g10_hdlrange are written into
					// ServerError.DefaultLimit and PageSize before the command runs. The header
					// echoes these values, and both are restored in finally.
					OXS = ServerError.DefaultLimit;
					if((i = HttpGetArguments.IndexOfKey("_g10_hdlstart")) > -1) {
						ServerError.DefaultLimit = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					OYS = ServerError.PageSize;
					if((i = HttpGetArguments.IndexOfKey("_g10_hdlrange")) > -1) {
						ServerError.PageSize = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					ORWS = Settings.IsRestartNeeded; 
					if((i = HttpGetArguments.IndexOfKey("_g10_withstruct")) > -1) {
						Settings.IsRestartNeeded = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					try {
					sb = CommandDispatcher.ExecuteCommand("rankselect " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					if(!ServerError.HasError()) {
						// Uses the same " Hits " layout as select, but the handle list is passed
						// through whole rather than cut into a page here.
						t = sb.ToString().IndexOf(" Hits ");
						hits = sb.ToString().Substring(0, t);
						header = header + "<_g10_HitCount>" + hits + "</_g10_HitCount>\n";
						body = body + "<_g10_Handles>";
						
						part2 = sb.ToString().Substring(t + 6);
						// With _g10_withstruct the list is rebuilt as handle:Masterstrukt pairs
						// joined by semicolons, such as "11:2;12:5".
						if(Settings.IsRestartNeeded) {
							mhits = part2.Split(';');
							Neuronen.FatherEntry s_temp;
							s_temp = new Neuronen.FatherEntry(0);
							for(j = 0; j < mhits.Length; j++) {
								s_temp = Neuronen.ReadFatherEntry(Convert.ToInt32(mhits[j]), s_temp);
								if(j == 0) {
									body = body + mhits[j] + ":" + s_temp.Masterstrukt.ToString();
								} else {
									body = body + ";" + mhits[j] + ":" + s_temp.Masterstrukt.ToString();
								}
							}
						} else {
							body = body + part2;
						}
						body = body + "</_g10_Handles>\n";
						header += "<_g10_HandleRange>" + ServerError.PageSize + "</_g10_HandleRange>\n" + "<_g10_HandleStartPos>" + ServerError.DefaultLimit + "</_g10_HandleStartPos>\n";
						// The highlight text is inserted as it stands, without XmlEscaper.Escape.
						if(Settings.IsHighlightDirty) {
							header += "<_g10_HighLightList>" + Settings.para_HighlightList.ToString() + "</_g10_HighLightList>\n";
						}
					}

					} finally {
					ServerError.DefaultLimit = OXS; ServerError.PageSize = OYS;
					Settings.IsHighlightDirty = ORHL;
					Settings.IsRestartNeeded = ORWS;
					}
					break;
				case 6:
					//  asso
					if((i = HttpGetArguments.IndexOfKey("_g10_assorange")) > -1) {
						// assoselectstart here is the number of words to return; it defaults to
						// 50.
						assoselectstart = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					} else {
						assoselectstart = 50;
					}
					// HitRanker.Options.Method is set on every asso request, from _g10_assomethod
					// or else from ServerError.MaxDepth, and is not restored afterwards.
					if((i = HttpGetArguments.IndexOfKey("_g10_assomethod")) > -1) {
						HitRanker.Options.Method = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					} else {
						HitRanker.Options.Method = ServerError.MaxDepth;
					}
					bool OBJP;
					int OBJA;
					OBJP = ServerError.Instance.AllowRetry;
					// j is borrowed as the lookup index here and overwritten by the word loop
					// below.
					if((j = HttpGetArguments.IndexOfKey("_g10_assoJumpPara")) > -1) {
						ServerError.Instance.AllowRetry = Boolean.Parse(HttpGetArguments.GetByIndex(j).ToString());
					}
					OBJA = ServerError.MaxWildcards;
					if((j = HttpGetArguments.IndexOfKey("_g10_assoJumpAt")) > -1) {
						ServerError.MaxWildcards = Int32.Parse(HttpGetArguments.GetByIndex(j).ToString());
					}

					try {
					sb = CommandDispatcher.ExecuteCommand("asso " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();

					mhits = sb.ToString().Split(';');
					// Caps the word count at one less than the number of split parts;
					// "car;bus;train" with the default of 50 gives 2 words.
					if(assoselectstart > (mhits.Length - 1)) {
						assoselectstart = mhits.Length - 1;
					}

					header = header + "<_g10_AssoRange>" + assoselectstart + "</_g10_AssoRange>\n";
					body = body + "<_g10_Words>\n";

					// Words are numbered from 1 in the value attribute, and each is escaped for
					// XML.
					for (j = 0; j < assoselectstart; j++) {
						iCount = j+1;
						body = body + "<word value=\""+ iCount +"\">" + XmlEscaper.Escape(mhits[j]) + "</word>\n";
					}
					body = body + "</_g10_Words>\n";
					} finally {
					ServerError.Instance.AllowRetry = OBJP;
					ServerError.MaxWildcards = OBJA;
					}
					break;
				case 7:
					//  wordlist  
					if(args.Length < 1)
						ServerError.SetError(501, "");

					// The error XML is built before the check, so an empty wordlist request
					// returns error 501 and never calls the dispatcher.
					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError())
						break;

					sb = CommandDispatcher.ExecuteCommand("wordlist " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 8:
					//  getuncpath
					sb = CommandDispatcher.ExecuteCommand("getuncpath " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					routput = ServerError.BuildErrorXml();
					break;
				case 9:
					//  getfrompath
					if((i = HttpGetArguments.IndexOfKey("_g10_hdlstart")) > -1) {
						// The start defaults to 1 and the range to 1000.
						assoselectstart = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					} else {
						assoselectstart = 1;
					}
					if((i = HttpGetArguments.IndexOfKey("_g10_hdlrange")) > -1) {
						iCount = Int32.Parse(HttpGetArguments.GetByIndex(i).ToString());
					} else {
						iCount = 1000;
					}
					sb = CommandDispatcher.ExecuteCommand("getfrompath " + args, iCountPara, GlobalSessionID);
					t = sb.ToString().IndexOf(" Hits ");
					hits = sb.ToString().Substring(0, t);
					part2 = sb.ToString().Substring(t + 6);

					i = Convert.ToInt32(hits);
					// When the range exceeds the hit count, the whole list is returned; otherwise
					// a slice is cut, so 5000 hits with start 1 and range 1000 return the first
					// 1000 handles. The header carries only the hit count here.
					if(iCount > i) {
						header = header + "<_g10_HitCount>" + hits + "</_g10_HitCount>\n";
						body = body + "<_g10_Handles>" + part2 + "</_g10_Handles>";
					} else {
						ID = new StringBuilder();
						mhits = part2.Split(';');
						// The extra j < mhits.Length bound ends the slice at the end of the list
						// when start plus range runs past it.
						for(j = assoselectstart - 1; j < assoselectstart + iCount - 1 && j < mhits.Length; j++) {
							if (j == assoselectstart - 1) {
								ID.Append(mhits[j]);
							} else {
								ID.Append(";" + mhits[j]);
							}
						}
						header = header + "<_g10_HitCount>" + hits + "</_g10_HitCount>\n";
						body = body + "<_g10_Handles>" + ID.ToString() + "</_g10_Handles>";
					}

					routput = ServerError.BuildErrorXml();
					break;
				case 10:
					//  buildinfotree
					if(args.Length < 1) {
						// Empty args set error 501, but the Settings.IsCopyOnImport override still
						// happens; the command itself runs only when no error is recorded.
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					bool OBSLL;

					OBSLL = Settings.IsCopyOnImport;
					if((i = HttpGetArguments.IndexOfKey("_g10_bitshowlinklist")) > -1) {
						Settings.IsCopyOnImport = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					try {
					if(ServerError.HasError() == false) {
						sb = CommandDispatcher.ExecuteCommand("buildinfotree " + args, iCountPara, GlobalSessionID);
						body = body + sb.ToString();
					}
					} finally {
					Settings.IsCopyOnImport = OBSLL;
					}
					break;
				case 11:
					//  buildcouplefields
					if(ServerError.HasError() == false) {
						sb = CommandDispatcher.ExecuteCommand("buildcouplefields " + args, iCountPara, GlobalSessionID);
						body = body + sb.ToString();
					}
					routput = ServerError.BuildErrorXml();
					break;
				case 12:
					//  setdoubles
					if(args.Length < 1) {
						// Same guard as the other set commands: without arguments, error 501 is
						// reported and the dispatcher is not called.
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("setdoubles " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 13:
					//  sethide
					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("sethide " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 14:
					//  setsoft
					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("setsoft " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 15:
					//  setcleaner
					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("setcleaner " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 16:
					//  setcouple
					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("setcouple " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 17:
					//  setsynonym
					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("setsynonym " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;
				case 18:
					//  readstruct
					bool ORON;
					// _g10_ReadstructOnNodename temporarily overrides Settings.IsDictionaryLoaded;
					// the old value is restored after the result is appended.
					ORON = Settings.IsDictionaryLoaded;
					if((i = HttpGetArguments.IndexOfKey("_g10_ReadstructOnNodename")) > -1) {
						Settings.IsDictionaryLoaded = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}

					sb = CommandDispatcher.ExecuteCommand("readstruct " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					Settings.IsDictionaryLoaded = ORON;
					break;
				case 19:
					//  readstructtemplate
					sb = CommandDispatcher.ExecuteCommand("readstructtemplate " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 20:
					//  swapstruct
					sb = CommandDispatcher.ExecuteCommand("swapstruct " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 21:
					//  define
					if(args.Length < 1) {
						// Empty args for define report error 601, not the 501 used by the other
						// commands.
						ServerError.SetError(601, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					bool showempty;
					bool showcontent;
					bool showwholestruc;

					// Three display switches on the ServerError instance are overridden from the
					// request and restored after the result is appended.
					showempty = ServerError.Instance.IsDirty; 
					if((i = HttpGetArguments.IndexOfKey("_g10_showempty")) > -1) {
						ServerError.Instance.IsDirty = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					showcontent = ServerError.Instance.IsActive; 
					if((i = HttpGetArguments.IndexOfKey("_g10_showcontent")) > -1) {
						ServerError.Instance.IsActive = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					showwholestruc = ServerError.Instance.IsClosed; 
					if((i = HttpGetArguments.IndexOfKey("_g10_showwholestruct")) > -1) {
						ServerError.Instance.IsClosed = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}

					sb = CommandDispatcher.ExecuteCommand("define " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					
					ServerError.Instance.IsDirty = showempty; ServerError.Instance.IsActive = showcontent;
					ServerError.Instance.IsClosed = showwholestruc;
					break;
				case 22:
					//  math
					sb = CommandDispatcher.ExecuteCommand("math " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 23:
					//  soundslike
					sb = CommandDispatcher.ExecuteCommand("soundslike " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 24:
					//  loginid
					i = HttpGetArguments.IndexOfKey("userid");
					string userid = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("domain");
					string udomain = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("asymkey");
					string uAsymKey = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("expo");
					string uExpo = HttpGetArguments.GetByIndex(i).ToString();

					// The string returned by RequestLogon is appended to the body as it stands.
					string respSymKey = Settings.glbUserACLClass.RequestLogon(userid, udomain, uAsymKey, uExpo);
					body += respSymKey;

					routput = ServerError.BuildErrorXml();
					break;

				case 25:
					//  opendb
					i = HttpGetArguments.IndexOfKey("userid");
					userid = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("domain");
					udomain = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("symkey");
					string usymkey = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("pn");
					string pn = HttpGetArguments.GetByIndex(i).ToString();
					string upndbpath = "";
					// optional parameter
					i = HttpGetArguments.IndexOfKey("dbpath");
					if(i > -1) {
						upndbpath = HttpGetArguments.GetByIndex(i).ToString();
					}

					// A user name in the CompleteLogon result shorter than three characters counts
					// as a failed login: error 25 is reported and the body stays empty.
					ACEStructControl.AclResult respLogin = Settings.glbUserACLClass.CompleteLogon(userid, udomain, usymkey, pn, upndbpath);

					if(respLogin.LUser.Length < 3) {
						ServerError.SetError(25, "");
						Console.WriteLine(" Login nicht möglich");
						routput = ServerError.BuildErrorXml();
						break;
					}
					// After a successful login, the lowercased args are compared with
					// Settings.SavePath. A mismatch sets error 14 when SavePath is empty and 15
					// otherwise, but the body below is filled either way.
					if (args.ToLower() != Settings.SavePath) {
						if(Settings.SavePath.Length < 1) {
							ServerError.SetError(14, "");
						} else {
							ServerError.SetError(15, "");
						}
					}
					routput = ServerError.BuildErrorXml();
					body += "<DataBase>" + Settings.SavePath + "</DataBase>\n";
					body += "<MsgOfDay>" + Settings.SourcePath + "</MsgOfDay>\n";
					body += "<TCPIPNumber>" + Settings.LastError + "</TCPIPNumber>\n";
					body += "<TCPIPPort>" + Settings.PrimaryPort.ToString() + "</TCPIPPort>\n";
					body += "<UserID>" + respLogin.LUserGUID + "</UserID>\n";
					break;

				case 26:
					//  closedb
					i = HttpGetArguments.IndexOfKey("userid");
					userid = HttpGetArguments.GetByIndex(i).ToString();
					i = HttpGetArguments.IndexOfKey("domain");
					udomain = HttpGetArguments.GetByIndex(i).ToString();

					// sessionid must parse as an integer; otherwise Convert.ToInt32 throws and the
					// catch reports error 9999.
					bool logoff = Settings.glbUserACLClass.RemoveSession(Convert.ToInt32(GlobalSessionID), userid, udomain);

					routput = ServerError.BuildErrorXml();
					body += "<DataBase>" + Settings.SavePath + "</DataBase>\n";
					body += "<Logoff>" + logoff.ToString() + "</Logoff>";
					break;

				case 27:
					// insert

					i = HttpGetArguments.IndexOfKey("_g10_frompath");
					// The write commands share one shape. _g10_frompath temporarily sets
					// ServerError.IsDebugMode, the payload comes from the xml parameter rather
					// than args, and a missing xml sets a command-specific error code.
					bool OBfrompath;
					OBfrompath = ServerError.IsDebugMode;
					if(i > -1) {
						ServerError.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					i = HttpGetArguments.IndexOfKey("xml");
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("insert " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(831, "No Parameter xml in the request");
						routput = ServerError.BuildErrorXml();
					}
					ServerError.IsDebugMode = OBfrompath;
					break;

				case 28:
					// insertdata

					i = HttpGetArguments.IndexOfKey("_g10_frompath");
					OBfrompath = ServerError.IsDebugMode;
					if(i > -1) {
						ServerError.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					i = HttpGetArguments.IndexOfKey("xml");
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("insertdata " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter xml in the request");
						routput = ServerError.BuildErrorXml();
					}
					ServerError.IsDebugMode = OBfrompath;
					break;

				case 29:
					// updatedata

					i = HttpGetArguments.IndexOfKey("_g10_frompath");
					OBfrompath = ServerError.IsDebugMode;
					if(i > -1) {
						ServerError.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					i = HttpGetArguments.IndexOfKey("xml");
					// updatedata needs both xml and handle. It runs deletehandle with the handle
					// and then insertdata with the xml, and only the insertdata result reaches the
					// body.
					int inhandle = HttpGetArguments.IndexOfKey("handle");
					if(i > -1 && inhandle > -1) {
						sb = CommandDispatcher.ExecuteCommand("deletehandle " + HttpGetArguments.GetByIndex(inhandle).ToString(), iCountPara, GlobalSessionID);
						sb = CommandDispatcher.ExecuteCommand("insertdata " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter xml in the request");
						routput = ServerError.BuildErrorXml();
					}
					ServerError.IsDebugMode = OBfrompath;
					break;

				case 30:
					// insertstruct

					i = HttpGetArguments.IndexOfKey("_g10_frompath");
					OBfrompath = ServerError.IsDebugMode;
					if(i > -1) {
						ServerError.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					i = HttpGetArguments.IndexOfKey("xml");
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("insertstruct " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(821, "No Parameter xml in the request");
						routput = ServerError.BuildErrorXml();
					}
					ServerError.IsDebugMode = OBfrompath;
					break;

				case 31:
					// insertstructrelation

					i = HttpGetArguments.IndexOfKey("_g10_frompath");
					OBfrompath = ServerError.IsDebugMode;
					if(i > -1) {
						ServerError.IsDebugMode = Boolean.Parse(HttpGetArguments.GetByIndex(i).ToString());
					}
					i = HttpGetArguments.IndexOfKey("xml");
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("insertstructrelation " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(811, "No Parameter xml in the request");
						routput = ServerError.BuildErrorXml();
					}
					ServerError.IsDebugMode = OBfrompath;
					break;

				case 32:
					// deletehandle

					i = HttpGetArguments.IndexOfKey("handle");
					// deletehandle and hidehandle read the handle from the handle parameter, not
					// from args.
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("deletehandle " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter handle in the request");
						routput = ServerError.BuildErrorXml();
					}
					break;

				case 33:
					// deletebyarchiv

					i = HttpGetArguments.IndexOfKey("computer");
					inhandle = HttpGetArguments.IndexOfKey("filename");
					// Computer and filename are both required and are joined with a space for
					// deletebyarchiv.
					if(i > -1 && inhandle > -1) {
						sb = CommandDispatcher.ExecuteCommand("deletebyarchiv " + HttpGetArguments.GetByIndex(i).ToString() + " " + HttpGetArguments.GetByIndex(inhandle).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter computer or filename in the request");
						routput = ServerError.BuildErrorXml();
					}
					break;

				case 34:
					// hidehandle

					i = HttpGetArguments.IndexOfKey("handle");
					if(i > -1) {
						sb = CommandDispatcher.ExecuteCommand("hidehandle " + HttpGetArguments.GetByIndex(i).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter handle in the request");
						routput = ServerError.BuildErrorXml();
					}
					break;

				case 35:
					// versioninarchiv

					i = HttpGetArguments.IndexOfKey("computer");
					inhandle = HttpGetArguments.IndexOfKey("filename");
					if(i > -1 && inhandle > -1) {
						// versioninarchiv joins the same two parameters with a vertical bar
						// instead of a space.
						sb = CommandDispatcher.ExecuteCommand("versioninarchiv " + HttpGetArguments.GetByIndex(i).ToString() + "|" + HttpGetArguments.GetByIndex(inhandle).ToString(), iCountPara, GlobalSessionID);
						routput = ServerError.BuildErrorXml();
						body = body + "" + sb.ToString() + "\n";
					} else {
						ServerError.SetError(801, "No Parameter handle in the request");
						routput = ServerError.BuildErrorXml();
					}
					break;

				case 36:
					// isstopword

					if(args.Length < 1) {
						ServerError.SetError(501, "");
					}

					routput = ServerError.BuildErrorXml();
					if(ServerError.HasError() == true) {
						break;
					}

					sb = CommandDispatcher.ExecuteCommand("isstopword " + args, iCountPara, GlobalSessionID);
					body = body + sb.ToString();
					break;

				case 37:
					// isalive
					sb = new StringBuilder();
					{
						// Answered locally without the dispatcher, so the reply confirms that the
						// request reached this method.
						sb.Append("EVVAREL-Server alive and ready");
					}
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;

				case 38:
					// _g10int_serverinfo
					sb = new StringBuilder();
					{
						// Path and Dir both carry Settings.DataFolder; the machine name comes from
						// SystemInformation.ComputerName.
						sb.Append("<Path>" + Settings.DataFolder + "</Path>");
						sb.Append("<Dir>" + Settings.DataFolder + "</Dir>");
						sb.Append("<ServerIP>" + Settings.LastError + "</ServerIP>");
						sb.Append("<ServerName>" + System.Windows.Forms.SystemInformation.ComputerName + "</ServerName>");
					}
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;

				case 39:
					// _g10int_getstructdesc
					sb = CommandDispatcher.ExecuteCommand("_g10int_getstructdesc " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;

				case 40:
					// _g10int_get_random_words
					sb = CommandDispatcher.ExecuteCommand("_g10int_get_random_words " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;

				case 41:
					// _g10internalerror
					routput = ServerError.BuildErrorXml();
					body = body + "" + "";
					break;

				case 42:
					// _g10showconsole
					sb = CommandDispatcher.ExecuteCommand("_g10showconsole " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 43:
					// _g10hideconsole
					sb = CommandDispatcher.ExecuteCommand("_g10hideconsole " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 44:
					// _g10showimporter
					sb = CommandDispatcher.ExecuteCommand("_g10showimporter " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 45:
					// _g10startautoimporter
					sb = CommandDispatcher.ExecuteCommand("_g10startautoimporter " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 46:
					// _g10hideimporter
					sb = CommandDispatcher.ExecuteCommand("_g10hideimporter " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 47:
					// _g10killserver
					sb = CommandDispatcher.ExecuteCommand("_g10killserver " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				case 48:
					// _g10loaddatabase
					sb = CommandDispatcher.ExecuteCommand("_g10loaddatabase " + args, iCountPara, GlobalSessionID);
					routput = ServerError.BuildErrorXml();
					body = body + "" + sb.ToString() + "\n";
					break;
				default:
					// Names missing from the table end here with error 20.
					ServerError.SetError(20, "");
					routput = ServerError.BuildErrorXml();
					break;
			}
			}
			catch(Exception e)
			{
				// Any exception inside the switch, including a failed parse of a request
				// parameter, becomes error 9999 carrying the exception message, so the caller
				// still gets a well-formed response.
				Console.WriteLine ("Oooops. Caught an exception:\n{0}", e.Message);
				ServerError.SetError(9999, "System Message: " + e.Message);
				routput = ServerError.BuildErrorXml();
			}
			
			// Stopped after error handling, so failed requests are timed too.
			timer.Stop();

			i = HttpGetArguments.IndexOfKey("_g10_notimeused");
			if(i > -1) {
				// The mere presence of _g10_notimeused is enough, whatever its value; the reported
				// time is then a fixed text.
				header = header + "<_g10_UsedTime>0,0000</_g10_UsedTime>\n";
			} else {
				// Rounded to four decimals. String concatenation formats the double with the
				// current culture, so the decimal separator follows the machine settings.
				header = header + "<_g10_UsedTime>" + Math.Round(timer.ElapsedSeconds, 4) + "</_g10_UsedTime>\n";
			}
			header = header + header_post;

			body = body + body_post;
			
			// Clears the static error state once its XML is held in routput, so the next request
			// starts without it. Clearing earlier would drop errors from this response.
			ServerError.ClearError();

			// Mirrors the response into rtOutput only when Show Output is ticked.
			if(this.chkShowOutput.Checked) {
				this.rtOutput.Text = result_pre + routput + header + body + result_post;
			}
			result = result_pre + routput + header + body + result_post;	

			this.lblTimeInfo.Text  = String.Format("{0:F4} s", timer.ElapsedSeconds) ;
			// Settings.RetryCount counts calls and Settings.ScoreThreshold sums elapsed seconds;
			// their ratio is the running average. For example, 4 requests totalling 0.2 s give
			// 0.0500 s and 20.0000 rps.
			Settings.RetryCount++;
			Settings.ScoreThreshold = Settings.ScoreThreshold + timer.ElapsedSeconds;
			double average = Settings.ScoreThreshold / Settings.RetryCount;
			
			this.lbldurchschnitt.Text = String.Format("{0:F4} s", average);
			this.LastAverageTime = String.Format("{0:F4} s", average);
			// Requests per second is the reciprocal of the average time, not a count over a time
			// window.
			this.lblRps.Text = String.Format("{0:F4} rps", 1d / average);
			this.LastRequestsPerSecond = String.Format("{0:F4} rps", 1d / average);
			return result;
		}

		private void txtPort_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Copies the Debug to File check state into DebugLogger.IsInitialized on every change.
		/// </summary>
		private void chkLog_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkDebug.Checked) {
				DebugLogger.IsInitialized = true;
			} else {
				DebugLogger.IsInitialized = false;
			}
		}
	}
}
