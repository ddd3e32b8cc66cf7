/*
 * A dialog that loads an existing on-disk database folder or creates a new one, then fills the
 * shared static stores (neurons, word list, structure, archive, stop list, sound list). The
 * constructor copies the swap flags from Settings and shows memory use. In the icon-enabled "g10"
 * mode it decides on its own: it loads when the .wdl file exists and creates otherwise, then
 * disposes the form. Load and create both parse the two port boxes and check that the ports are
 * free when the matching feature flags are on. Each appends the database name to
 * Settings.DataFolder, sets Settings.IsReadOnly and closes the form. OnClearAllClick undoes a load
 * and restores the base DataFolder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace DalbeLia.SearchServer
{
	public class LoadDatabaseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label lblMemory;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand;
		private System.Data.SqlClient.SqlConnection sqlConnection;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton rbOracle;
		private System.Windows.Forms.RadioButton rbMYSQL;
		private System.Windows.Forms.RadioButton rbMSSQL;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage TBGMode;
		private System.Windows.Forms.CheckBox chkSoundsearchActiv;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtIPPortFTP;
		private System.Windows.Forms.Button cmdSaveGM;
		private System.Windows.Forms.Button cmdCreateGM;
		private System.Windows.Forms.Button cmdLoadGM;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtIPPort;
		private System.Windows.Forms.CheckBox chkWordSwapMode;
		private System.Windows.Forms.CheckBox chkNeuroSwap;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.TextBox txtLoad;


		/// <summary>
		/// Builds the controls, then overrides their designer defaults with values held in
		/// Settings.
		/// </summary>
		public LoadDatabaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			

			chkWordSwapMode.Checked = Settings.WordlistStore.glb_WordSwap;
			chkNeuroSwap.Checked = Settings.NeuronsPersisted;

			// Passing true forces a collection before measuring. The division by 1024 is integer
			// division on the long before the result becomes a double, so the label shows whole
			// kilobytes: 1,049,600 bytes gives 1025.
			double rReturn = (System.GC.GetTotalMemory(true)/1024);
			
			lblMemory.Text = "  Used Memory: " + rReturn.ToString() + " KByte!";

			if (Settings.IsIconEnabled)
			{
				// ToLower lets "G10" match as well as "g10".
				if (Settings.DefaultProductCode.ToLower() == "g10")
				{
					this.txtLoad.Text = Settings.CustomTitle;

					String Neuronenfile;
					String NFAfile;
					bool b4, b5;
					// With DataFolder D and name N, the marker file is D + N + "\" + N + ".wdl".
					// The .ndd path is built the same way.
					Neuronenfile  = Settings.DataFolder + this.txtLoad.Text + "\\" + this.txtLoad.Text + ".wdl";
					NFAfile       = Settings.DataFolder + this.txtLoad.Text + "\\" + this.txtLoad.Text + ".ndd";
					b4 = File.Exists(Neuronenfile);
					b5 = File.Exists(NFAfile);
					
					this.txtIPPortFTP.Text = Settings.SecondaryPortText;
					this.txtIPPort.Text = Settings.PrimaryPortText;
					// This replaces the value set from glb_WordSwap above. When the value changes,
					// the CheckedChanged handler writes it back to glb_WordSwap.
					this.chkWordSwapMode.Checked = Settings.IsAutoStartEnabled;
					if (!b4)
					{
						if (b5)
						{
							// A folder that holds an .ndd file but no .wdl file is deleted
							// recursively, because CreateDatabase refuses any name whose folder
							// already exists.
							Directory.Delete(Settings.DataFolder + this.txtLoad.Text ,true);
						}
						// Neue Datenbank anlegen
						this.cmdCreateGM_Click(null, null);
					}
					else
					{
						// Datenbank ist vorhanden
						this.cmdLoadGM_Click(null, null);
					}

					// The form is disposed before it is ever shown, and the tab selection below is
					// skipped.
					this.Dispose();
					return;
				}
			}
			else
			{
				// If icons are enabled but the product code is not "g10", neither branch runs, and
				// the boxes keep the designer defaults "2401" and "2402".
				this.txtIPPortFTP.Text	=	Settings.SecondaryPort.ToString();
				this.txtIPPort.Text		=	Settings.PrimaryPort.ToString();
			}

			this.tabControl1.SelectedIndex = 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Disposes the designer container, then the form itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-built layout and event wiring. The SQL update and delete commands match rows on
		/// the original Word, Alias, Counter, Deleted, Soundex, StopWord and Worttyp values, and
		/// use null-safe comparisons for the nullable columns. Content and Synonym are not
		/// compared.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoadDatabaseForm));
			this.cmdClear = new System.Windows.Forms.Button();
			this.lblMemory = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand = new System.Data.SqlClient.SqlCommand();
			this.sqlConnection = new System.Data.SqlClient.SqlConnection();
			this.sqlInsertCommand = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.rbOracle = new System.Windows.Forms.RadioButton();
			this.rbMYSQL = new System.Windows.Forms.RadioButton();
			this.rbMSSQL = new System.Windows.Forms.RadioButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.TBGMode = new System.Windows.Forms.TabPage();
			this.chkSoundsearchActiv = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtIPPortFTP = new System.Windows.Forms.TextBox();
			this.cmdSaveGM = new System.Windows.Forms.Button();
			this.cmdCreateGM = new System.Windows.Forms.Button();
			this.cmdLoadGM = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtIPPort = new System.Windows.Forms.TextBox();
			this.chkWordSwapMode = new System.Windows.Forms.CheckBox();
			this.chkNeuroSwap = new System.Windows.Forms.CheckBox();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.txtLoad = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.TBGMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdClear
			// 
			this.cmdClear.Enabled = false;
			this.cmdClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClear.Location = new System.Drawing.Point(24, 344);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(104, 24);
			this.cmdClear.TabIndex = 32;
			this.cmdClear.Text = "Clear all";
			this.cmdClear.Click += new System.EventHandler(this.OnClearAllClick);
			// 
			// lblMemory
			// 
			this.lblMemory.Location = new System.Drawing.Point(24, 392);
			this.lblMemory.Name = "lblMemory";
			this.lblMemory.Size = new System.Drawing.Size(224, 16);
			this.lblMemory.TabIndex = 34;
			// 
			// sqlDataAdapter
			// 
			this.sqlDataAdapter.DeleteCommand = this.sqlDeleteCommand;
			this.sqlDataAdapter.InsertCommand = this.sqlInsertCommand;
			this.sqlDataAdapter.SelectCommand = this.sqlSelectCommand;
			this.sqlDataAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									   new System.Data.Common.DataTableMapping("Table", "dWordlist", new System.Data.Common.DataColumnMapping[] {
																																																   new System.Data.Common.DataColumnMapping("Word", "Word"),
																																																   new System.Data.Common.DataColumnMapping("StopWord", "StopWord"),
																																																   new System.Data.Common.DataColumnMapping("Counter", "Counter"),
																																																   new System.Data.Common.DataColumnMapping("Deleted", "Deleted"),
																																																   new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																   new System.Data.Common.DataColumnMapping("Soundex", "Soundex"),
																																																   new System.Data.Common.DataColumnMapping("Alias", "Alias"),
																																																   new System.Data.Common.DataColumnMapping("Worttyp", "Worttyp"),
																																																   new System.Data.Common.DataColumnMapping("Synonym", "Synonym")})});
			this.sqlDataAdapter.UpdateCommand = this.sqlUpdateCommand;
			// 
			// sqlDeleteCommand
			// 

			this.sqlDeleteCommand.CommandText = "DELETE FROM dWordlist WHERE (Word = @Original_Word) AND (Alias = @Original_Alias" +
				" OR @Original_Alias IS NULL AND Alias IS NULL) AND (Counter = @Original_Counter" +
				" OR @Original_Counter IS NULL AND Counter IS NULL) AND (Deleted = @Original_Dele" +
				"ted) AND (Soundex = @Original_Soundex OR @Original_Soundex IS NULL AND Soundex I" +
				"S NULL) AND (StopWord = @Original_StopWord) AND (Worttyp = @Original_Worttyp OR " +
				"@Original_Worttyp IS NULL AND Worttyp IS NULL)";
			this.sqlDeleteCommand.Connection = this.sqlConnection;
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Word", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Word", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Alias", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Alias", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Counter", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Counter", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Deleted", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Deleted", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Soundex", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Soundex", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_StopWord", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "StopWord", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Worttyp", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Worttyp", System.Data.DataRowVersion.Original, null));
			// 
			// sqlConnection
			// 
			this.sqlConnection.ConnectionString = "initial catalog=SearchServerDB;integrated security=SSPI;persist security info=Fa" +
				"lse;workstation id=host1.example;packet size=4096";
			// 
			// sqlInsertCommand
			// 
			this.sqlInsertCommand.CommandText = "INSERT INTO dWordlist(Word, StopWord, Counter, Deleted, Content, Soundex, Alias, " +
				"Worttyp, Synonym) VALUES (@Word, @StopWord, @Counter, @Deleted, @Content, @Sound" +
				"ex, @Alias, @Worttyp, @Synonym); SELECT Word, StopWord, Counter, Deleted, Conten" +
				"t, Soundex, Alias, Worttyp, Synonym FROM dWordlist WHERE (Word = @Word)";
			this.sqlInsertCommand.Connection = this.sqlConnection;
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Word", System.Data.SqlDbType.NVarChar, 80, "Word"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StopWord", System.Data.SqlDbType.Bit, 1, "StopWord"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Counter", System.Data.SqlDbType.Int, 4, "Counter"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", System.Data.SqlDbType.Bit, 1, "Deleted"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Content", System.Data.SqlDbType.NVarChar, 1073741823, "Content"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Soundex", System.Data.SqlDbType.NVarChar, 80, "Soundex"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Alias", System.Data.SqlDbType.NVarChar, 80, "Alias"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Worttyp", System.Data.SqlDbType.SmallInt, 2, "Worttyp"));
			this.sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Synonym", System.Data.SqlDbType.NVarChar, 1073741823, "Synonym"));
			// 
			// sqlSelectCommand
			// 
			this.sqlSelectCommand.CommandText = "SELECT Word, StopWord, Counter, Deleted, Content, Soundex, Alias, Worttyp, Synon" +
				"ym FROM dWordlist";
			this.sqlSelectCommand.Connection = this.sqlConnection;
			// 
			// sqlUpdateCommand
			// 
			this.sqlUpdateCommand.CommandText = @"UPDATE dWordlist SET Word = @Word, StopWord = @StopWord, Counter = @Counter, Deleted = @Deleted, Content = @Content, Soundex = @Soundex, Alias = @Alias, Worttyp = @Worttyp, Synonym = @Synonym WHERE (Word = @Original_Word) AND (Alias = @Original_Alias OR @Original_Alias IS NULL AND Alias IS NULL) AND (Counter = @Original_Counter OR @Original_Counter IS NULL AND Counter IS NULL) AND (Deleted = @Original_Deleted) AND (Soundex = @Original_Soundex OR @Original_Soundex IS NULL AND Soundex IS NULL) AND (StopWord = @Original_StopWord) AND (Worttyp = @Original_Worttyp OR @Original_Worttyp IS NULL AND Worttyp IS NULL); SELECT Word, StopWord, Counter, Deleted, Content, Soundex, Alias, Worttyp, Synonym FROM dWordlist WHERE (Word = @Word)";
			this.sqlUpdateCommand.Connection = this.sqlConnection;
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Word", System.Data.SqlDbType.NVarChar, 80, "Word"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StopWord", System.Data.SqlDbType.Bit, 1, "StopWord"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Counter", System.Data.SqlDbType.Int, 4, "Counter"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Deleted", System.Data.SqlDbType.Bit, 1, "Deleted"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Content", System.Data.SqlDbType.NVarChar, 1073741823, "Content"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Soundex", System.Data.SqlDbType.NVarChar, 80, "Soundex"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Alias", System.Data.SqlDbType.NVarChar, 80, "Alias"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Worttyp", System.Data.SqlDbType.SmallInt, 2, "Worttyp"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Synonym", System.Data.SqlDbType.NVarChar, 1073741823, "Synonym"));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Word", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Word", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Alias", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Alias", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Counter", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Counter", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Deleted", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Deleted", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Soundex", System.Data.SqlDbType.NVarChar, 80, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Soundex", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_StopWord", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "StopWord", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Worttyp", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Worttyp", System.Data.DataRowVersion.Original, null));
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(368, 352);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(72, 64);
			this.pictureBox1.TabIndex = 42;
			this.pictureBox1.TabStop = false;
			// 
			// rbOracle
			// 
			this.rbOracle.Enabled = false;
			this.rbOracle.Location = new System.Drawing.Point(16, 72);
			this.rbOracle.Name = "rbOracle";
			this.rbOracle.Size = new System.Drawing.Size(88, 16);
			this.rbOracle.TabIndex = 2;
			this.rbOracle.Text = "Oracle";
			// 
			// rbMYSQL
			// 
			this.rbMYSQL.Checked = true;
			this.rbMYSQL.Location = new System.Drawing.Point(16, 44);
			this.rbMYSQL.Name = "rbMYSQL";
			this.rbMYSQL.Size = new System.Drawing.Size(88, 16);
			this.rbMYSQL.TabIndex = 1;
			this.rbMYSQL.TabStop = true;
			this.rbMYSQL.Text = "MySQL";
			// 
			// rbMSSQL
			// 
			this.rbMSSQL.Location = new System.Drawing.Point(16, 16);
			this.rbMSSQL.Name = "rbMSSQL";
			this.rbMSSQL.Size = new System.Drawing.Size(88, 16);
			this.rbMSSQL.TabIndex = 0;
			this.rbMSSQL.Text = "MS-SQL";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.TBGMode);
			this.tabControl1.Location = new System.Drawing.Point(16, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(408, 312);
			this.tabControl1.TabIndex = 43;
			// 
			// TBGMode
			// 
			this.TBGMode.Controls.Add(this.chkSoundsearchActiv);
			this.TBGMode.Controls.Add(this.label6);
			this.TBGMode.Controls.Add(this.txtIPPortFTP);
			this.TBGMode.Controls.Add(this.cmdSaveGM);
			this.TBGMode.Controls.Add(this.cmdCreateGM);
			this.TBGMode.Controls.Add(this.cmdLoadGM);
			this.TBGMode.Controls.Add(this.label1);
			this.TBGMode.Controls.Add(this.txtIPPort);
			this.TBGMode.Controls.Add(this.chkWordSwapMode);
			this.TBGMode.Controls.Add(this.chkNeuroSwap);
			this.TBGMode.Controls.Add(this.lblDatabase);
			this.TBGMode.Controls.Add(this.cmdBrowse);
			this.TBGMode.Controls.Add(this.txtLoad);
			this.TBGMode.Location = new System.Drawing.Point(4, 22);
			this.TBGMode.Name = "TBGMode";
			this.TBGMode.Size = new System.Drawing.Size(400, 286);
			this.TBGMode.TabIndex = 1;
			this.TBGMode.Text = "G10 - Mode";
			this.TBGMode.Visible = false;
			// 
			// chkSoundsearchActiv
			// 
			this.chkSoundsearchActiv.Checked = true;
			this.chkSoundsearchActiv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSoundsearchActiv.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSoundsearchActiv.Location = new System.Drawing.Point(240, 139);
			this.chkSoundsearchActiv.Name = "chkSoundsearchActiv";
			this.chkSoundsearchActiv.Size = new System.Drawing.Size(144, 17);
			this.chkSoundsearchActiv.TabIndex = 65;
			this.chkSoundsearchActiv.Text = "activate Sound Search";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(24, 112);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(208, 16);
			this.label6.TabIndex = 64;
			this.label6.Text = "Start on FTP -Port:";
			// 
			// txtIPPortFTP
			// 
			this.txtIPPortFTP.Location = new System.Drawing.Point(24, 136);
			this.txtIPPortFTP.Name = "txtIPPortFTP";
			this.txtIPPortFTP.Size = new System.Drawing.Size(96, 20);
			this.txtIPPortFTP.TabIndex = 4;
			this.txtIPPortFTP.Text = "2402";
			// 
			// cmdSaveGM
			// 
			this.cmdSaveGM.Enabled = false;
			this.cmdSaveGM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdSaveGM.Location = new System.Drawing.Point(24, 248);
			this.cmdSaveGM.Name = "cmdSaveGM";
			this.cmdSaveGM.Size = new System.Drawing.Size(104, 24);
			this.cmdSaveGM.TabIndex = 49;
			this.cmdSaveGM.Text = "Save";
			this.cmdSaveGM.Click += new System.EventHandler(this.cmdSaveGM_Click);
			// 
			// cmdCreateGM
			// 
			this.cmdCreateGM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCreateGM.Location = new System.Drawing.Point(152, 208);
			this.cmdCreateGM.Name = "cmdCreateGM";
			this.cmdCreateGM.Size = new System.Drawing.Size(104, 24);
			this.cmdCreateGM.TabIndex = 6;
			this.cmdCreateGM.Text = "Create New";
			this.cmdCreateGM.Click += new System.EventHandler(this.cmdCreateGM_Click);
			// 
			// cmdLoadGM
			// 
			this.cmdLoadGM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdLoadGM.Location = new System.Drawing.Point(24, 208);
			this.cmdLoadGM.Name = "cmdLoadGM";
			this.cmdLoadGM.Size = new System.Drawing.Size(104, 24);
			this.cmdLoadGM.TabIndex = 5;
			this.cmdLoadGM.Text = "Load";
			this.cmdLoadGM.Click += new System.EventHandler(this.cmdLoadGM_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 46;
			this.label1.Text = "Start on Web -Port:";
			// 
			// txtIPPort
			// 
			this.txtIPPort.Location = new System.Drawing.Point(24, 88);
			this.txtIPPort.Name = "txtIPPort";
			this.txtIPPort.Size = new System.Drawing.Size(96, 20);
			this.txtIPPort.TabIndex = 3;
			this.txtIPPort.Text = "2401";
			// 
			// chkWordSwapMode
			// 
			this.chkWordSwapMode.Checked = true;
			this.chkWordSwapMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkWordSwapMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWordSwapMode.Location = new System.Drawing.Point(24, 184);
			this.chkWordSwapMode.Name = "chkWordSwapMode";
			this.chkWordSwapMode.Size = new System.Drawing.Size(208, 16);
			this.chkWordSwapMode.TabIndex = 44;
			this.chkWordSwapMode.Text = "Word -Swap-Mode";
			this.chkWordSwapMode.Visible = false;
			this.chkWordSwapMode.CheckedChanged += new System.EventHandler(this.chkWordSwapMode_CheckedChanged);
			// 
			// chkNeuroSwap
			// 
			this.chkNeuroSwap.Checked = true;
			this.chkNeuroSwap.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNeuroSwap.Enabled = false;
			this.chkNeuroSwap.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNeuroSwap.Location = new System.Drawing.Point(24, 160);
			this.chkNeuroSwap.Name = "chkNeuroSwap";
			this.chkNeuroSwap.Size = new System.Drawing.Size(208, 16);
			this.chkNeuroSwap.TabIndex = 43;
			this.chkNeuroSwap.Text = "Neuro - Swap-Mode";
			this.chkNeuroSwap.Visible = false;
			this.chkNeuroSwap.CheckedChanged += new System.EventHandler(this.chkNeuroSwap_CheckedChanged);
			// 
			// lblDatabase
			// 
			this.lblDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDatabase.Location = new System.Drawing.Point(24, 16);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(136, 16);
			this.lblDatabase.TabIndex = 42;
			this.lblDatabase.Text = "Database Name:";
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdBrowse.Location = new System.Drawing.Point(200, 30);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(80, 24);
			this.cmdBrowse.TabIndex = 2;
			this.cmdBrowse.Text = "Browse ...";
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// txtLoad
			// 
			this.txtLoad.Location = new System.Drawing.Point(24, 32);
			this.txtLoad.Name = "txtLoad";
			this.txtLoad.Size = new System.Drawing.Size(152, 20);
			this.txtLoad.TabIndex = 1;
			this.txtLoad.Text = "NewDB";
			// 
			// scrLoad
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 421);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblMemory);
			this.Controls.Add(this.cmdClear);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "scrLoad";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Load/Create Database";
			this.VisibleChanged += new System.EventHandler(this.LoadDatabaseForm_VisibleChanged);
			this.Activated += new System.EventHandler(this.LoadDatabaseForm_Activated);
			this.tabControl1.ResumeLayout(false);
			this.TBGMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Steps run in a fixed order: parse the ports, check that the .wdl file exists, check the
		/// ports, then load each store while timing it. A report is built in Settings.TargetPath
		/// along the way. Any failed check shows a message and returns before any state past the
		/// ports and ServerLink has changed.
		/// </summary>
		private void LoadDatabase(object sender, System.EventArgs e)
		{
			String s;

			s = "";

			s = txtLoad.Text;
			// Int32.Parse throws FormatException on an empty or non-numeric box, before any check
			// below runs.
			Settings.PrimaryPort = Int32.Parse(this.txtIPPort.Text);
			Settings.SecondaryPort = Int32.Parse(this.txtIPPortFTP.Text);
			// die Verbindung der Konsole (FileWatcher, WebWatcher, Semantik) auf diese Ports, wenn keine RedDogDB.xml Server nennt
			Settings.ServerLink = new BrameRia.Connection.ServerConnection("", 0, 0, true);
			String sGraphMode = "";
			bool fileFound = false;
			bool PortFreeWS = false;
			bool PortFreeFTP = false;

			sGraphMode = Settings.DataFolder + s + "\\" + s + ".wdl";
			fileFound = System.IO.File.Exists(sGraphMode);

			//	test ob Port WebServer hinüberkommt und frei ist.
			if (Settings.IsSpellCheckEnabled)
			{
				// The web port is tested only when IsSpellCheckEnabled is set. Otherwise it counts
				// as free.
				PortFreeWS = ServerUtilities.IsPortFree(Settings.PrimaryPort);
			}
			else
			{
				PortFreeWS = true;;
			}

			//	test ob Port FTPServer hinüberkommt und frei ist.
			if (Settings.IsMailEnabled)
			{
				PortFreeFTP = ServerUtilities.IsPortFree(Settings.SecondaryPort);
			}
			else
			{
				PortFreeFTP = true;;
			}

			// A missing .wdl file is reported first, so port errors appear only for a database
			// that exists.
			if (!fileFound)
			{
				String sMsg;
				sMsg = "No Database found with this name!\nPlease try it again.";
				MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			else
			{
				if ((Settings.IsSpellCheckEnabled) && (PortFreeWS == false))
				{
					String sMsg;
					sMsg = "The Web-Server-Port is not free. \nPlease use another.";
					MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if ((Settings.IsMailEnabled) && (PortFreeFTP == false))
				{
					String sMsg;
					sMsg = "The FTP-Server-Port is not free. \nPlease use another.";
					MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			
			
			
			// c is started and stopped around each load phase, while cTot spans the whole load for
			// the final total.
			HighResolutionTimer c;
			HighResolutionTimer cTot;	// Total
			
			
			Settings.TargetPath = "";
			//	Cursor ändern
			//	change Cursor
			Cursor.Current = Cursors.WaitCursor;
			
			Settings.SavePath = s.ToLower();
			
			// TargetPath collects a multi-line report. Each phase below appends its time and
			// counts to it.
			Settings.TargetPath = "Loading Database " +s+ "\n";
			
			//	loading...
			c = new HighResolutionTimer();
			cTot = new HighResolutionTimer();
			
			c.Start();
			cTot.Start();

            // From here on DataFolder points inside the database folder. In this form only
            // OnClearAllClick resets it to the base folder.
            Settings.DataFolder = Settings.DataFolder + s + "\\";

			// The conversion window is shown and EnsureConverted runs only when IsFilterActive is
			// false. The window is closed and disposed in both cases.
			VersionManagerForm daWait = new VersionManagerForm(); 
			daWait.CheckConversionNeeded();
			if (Settings.IsFilterActive == false)
			{
				daWait.Show();
				daWait.EnsureConverted();
			}
			daWait.Close();
			daWait.Dispose();

			this.Refresh();

			// The neuron storage is opened first, with the swap setting taken from the checkbox.
			Neuronen.OpenStorage(Settings.DataFolder, s, this.chkNeuroSwap.Checked);
			c.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Loading Neuro:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n";
			Settings.TargetPath = Settings.TargetPath + "          Neuros :" + Neuronen.NeuroCounter + " in the system.\n";

			c.Start();
			// LoadWordlist returns the number of words it loaded, which goes into the report.
			int InWords = Settings.WordlistStore.LoadWordlist(Settings.DataFolder, s, this.chkWordSwapMode.Checked);
			c.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Loading Wordlist:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n";
			Settings.TargetPath = Settings.TargetPath + "          Words loaded: " + (InWords) + "\n";
			
			c.Start();
			StructNodes.LoadStructBinary(Settings.DataFolder, s);
			DalbeLia.SearchServer.StructNodes.LoadHashBinary(Settings.DataFolder, s);
			c.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Loading Struct:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n";

			// The neuron index is loaded only in split mode. Otherwise the report notes that there
			// is none.
			if (Settings.IsSplitMode)
			{
				c.Start();
				Neuronen.LoadFatherEntries();
				c.Stop();
				Settings.TargetPath = Settings.TargetPath + "  Loading NeuroIndex (NFA):" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec. \n";
				Settings.TargetPath = Settings.TargetPath + "          NeuroIndex loaded: " + Neuronen.AllNFAs.Count + "\n";
			}
			else
			{
				Settings.TargetPath = Settings.TargetPath + "  No NeuroIndex (NFA) !\n";
			}

			if (Settings.IsArchiveEnabled)
			{
				c.Start();
				Archiv.LoadArchivIndex(Settings.DataFolder, s);
				c.Stop();
				Settings.TargetPath = Settings.TargetPath + "  Loading Archiv Index:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n";
				Settings.TargetPath = Settings.TargetPath + "          Files in Archiv: " + Archiv.ArchivList.Count + "\n";
			}
			c.Start();
			// The stop list is read from the file with extension ".sls".
			Settings.WordlistStore.LoadStoplist(Settings.DataFolder, s, ".sls", false);
			c.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Loading StopList:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n";
			Settings.TargetPath = Settings.TargetPath + "          Stopwords loaded: " + Settings.WordlistStore.Stoplist.Count + "\n";

			c.Start();

			String slSound = " No Soundlist calculated!\n";
			// cmdLoadGM_Click sets IsPreloadEnabled from the sound-search checkbox just before
			// calling this method. When the flag is off, the report says no sound list was
			// calculated.
			if (Settings.IsPreloadEnabled)
			{
				Settings.WordlistStore.Sound.LoadSoundList(Settings.DataFolder, s);
				slSound = " " + Settings.WordlistStore.Sound.arrSoundList.Count + " Sounds loaded";
			}
			
			c.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Loading Soundlist:" + string.Format("{0:F4}", c.ElapsedSeconds) + " sec.\n" + slSound;
			
			Settings.SavePath = s.ToLower();
			
			// cmdLoadGM_Click checks this flag after the call to switch the buttons into the
			// loaded state.
			Settings.IsReadOnly = true;
			
			//	Ausgabe des Zeitverbrauches
			//	dump the time we have used
			cTot.Stop();
			Settings.TargetPath = Settings.TargetPath + "  Needed Time for all:" + string.Format("{0:F4}", cTot.ElapsedSeconds) + "\n";
			
			
			//	Memory ausgeben
			//	dump the memory
			double rReturn = (System.GC.GetTotalMemory(true)/1024);
			Settings.TargetPath = Settings.TargetPath + "  Used Memory: " + rReturn.ToString() + " KByte!" ;
			
			
			lblMemory.Text = "  Used Memory: " + rReturn.ToString() + " KByte!";
			
			Cursor.Current = Cursors.Default;

			// Settings flags are reset only after a successful load, then the dialog closes.
			Settings.ResetFlags();

			this.Close();
		}
		/// <summary>
		/// Keeps Settings.NeuronsPersisted in step with the checkbox. CreateDatabase reads the
		/// setting, not the control.
		/// </summary>
		private void chkNeuroSwap_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.NeuronsPersisted = chkNeuroSwap.Checked;
		}
		/// <summary>
		/// Mirrors the checkbox into the word list store's swap flag.
		/// </summary>
		private void chkWordSwapMode_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.WordlistStore.glb_WordSwap = chkWordSwapMode.Checked;
		}
		/// <summary>
		/// Closes the neuron storage, empties every in-memory store and the sound list, and resets
		/// ranking state. It then re-enables Load and Create.
		/// </summary>
		public void OnClearAllClick(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Neuronen.CloseStorage();
			Settings.WordlistStore.ClearAll();
			StructNodes.ClearAll();

			HitRanker.ResetState();
			Settings.WordlistStore.Sound.arrSoundList.Clear();
			double rReturn = (System.GC.GetTotalMemory(true)/1024);
			this.lblMemory.Text = "  Used Memory: " + rReturn.ToString() + " KByte!";

			this.txtLoad.Enabled = true;
			this.cmdLoadGM.Enabled = true;
			this.cmdCreateGM.Enabled = true;
			this.cmdSaveGM.Enabled = false;
			this.cmdClear.Enabled = false;

			Settings.ResetFlags();

			Console.WriteLine(Settings.DataFolder);
			Console.WriteLine(Settings.ProductCode);
			Console.WriteLine(Settings.ConfigPrefix);
			// DataFolder goes back to the base folder, so the next load or create appends a single
			// database name again.
			Settings.DataFolder = Settings.ProductCode + "\\Data\\";	// in case of Autoload after Disconnect
			
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Writes all stores through Settings.SaveAll, then refreshes the memory label.
		/// </summary>
		private void SaveDatabase(object sender, System.EventArgs e)
		{
			Settings.SaveAll(true);

			//	Memoryoutput
			double rReturn = (System.GC.GetTotalMemory(true)/1024);
			this.lblMemory.Text = "  Used Memory: " + rReturn.ToString() + " KByte!";
			
			this.txtLoad.Enabled = true;								
		}
		/// <summary>
		/// Reduces the chosen path to its last segment, with any dot suffix removed.
		/// "...\Data\NewDB" gives "NewDB", and "...\Data\my.db" is cut at the dot and gives "my".
		/// </summary>
		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			String textused;
			int intname;
			PathSelectDialog cFBD = new PathSelectDialog();

			cFBD.SelectedPath = Settings.ProductCode + "Data";
			if (DialogResult.OK == cFBD.ShowDialog())
			{
				textused = cFBD.SelectedPath;
				intname = textused.LastIndexOf(".");
				if (intname > -1)
				{
					textused = textused.Substring(0,intname);
				}
				textused = Path.GetFileName(textused);
				this.txtLoad.Text = textused;
			}
		}
		/// <summary>
		/// There are three cases. If the .wdl file exists, it loads. If only the .ndd file exists,
		/// it deletes the folder and creates a new database. If neither exists, it goes to
		/// LoadDatabase, which reports that no database was found.
		/// </summary>
		private void cmdLoadGM_Click(object sender, System.EventArgs e)
		{
			String Neuronenfile;
			String NFAfile;
			bool b4, b5;

			Neuronenfile = Settings.DataFolder + this.txtLoad.Text + "\\" + this.txtLoad.Text + ".wdl";
			NFAfile = Settings.DataFolder + this.txtLoad.Text + "\\" + this.txtLoad.Text + ".ndd";
			b4 = File.Exists(Neuronenfile);
			b5 = File.Exists(NFAfile);
			
			if (!b4)
			{
				if (b5)
				{
					
					Directory.Delete(Settings.DataFolder + this.txtLoad.Text ,true);
					cmdCreateGM_Click(null,null);
					// The sound-search choice is saved for the new database as well.
					Settings.IsPreloadEnabled = chkSoundsearchActiv.Checked;
					if (Settings.IsReadOnly)
					{
						this.cmdLoadGM.Enabled = false;
						this.cmdCreateGM.Enabled = false;
						this.cmdSaveGM.Enabled = false;
						this.cmdClear.Enabled = true;
					}
					return;
				}
			}

			// Datenbank ist vorhanden
			Settings.IsPreloadEnabled = chkSoundsearchActiv.Checked;
			LoadDatabase(sender, e);
			if (Settings.IsReadOnly)
			{
				this.cmdLoadGM.Enabled = false;
				this.cmdCreateGM.Enabled = false;
				this.cmdSaveGM.Enabled = false;
				this.cmdClear.Enabled = true;
			}
		}
		/// <summary>
		/// Creates the database, then disables Load, Create and Save and enables Clear if creation
		/// completed.
		/// </summary>
		private void cmdCreateGM_Click(object sender, System.EventArgs e)
		{
			CreateDatabase(sender, e);
			if (Settings.IsReadOnly)
			{
				this.cmdLoadGM.Enabled = false;
				this.cmdCreateGM.Enabled = false;
				this.cmdSaveGM.Enabled = false;
				this.cmdClear.Enabled = true;
			}
		}
		/// <summary>
		/// Refuses a name whose folder already exists. It then parses and checks the ports as
		/// LoadDatabase does, creates the folders, and opens empty neuron storage in the new
		/// folder.
		/// </summary>
		private void CreateDatabase(object sender, System.EventArgs e)
		{

			bool bResponse = false;
			bool bResponseFTP = false;

			// Check if DB exist..
			if (Directory.Exists(Settings.DataFolder + this.txtLoad.Text))
			{
				String sMsg;
				
				sMsg = "We have a Database with this name!\nPlease choose another name.";
				MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Settings.PrimaryPort = Int32.Parse(this.txtIPPort.Text);
			Settings.SecondaryPort = Int32.Parse(this.txtIPPortFTP.Text);
			// die Verbindung der Konsole (FileWatcher, WebWatcher, Semantik) auf diese Ports, wenn keine RedDogDB.xml Server nennt
			Settings.ServerLink = new BrameRia.Connection.ServerConnection("", 0, 0, true);

			//	test ob Port hinüberkommt und frei ist.
			if (Settings.IsSpellCheckEnabled)
			{
				bResponse = ServerUtilities.IsPortFree(Settings.PrimaryPort);
			}
			else
			{
				bResponse = true;;
			}
			if (Settings.IsMailEnabled)
			{
				bResponseFTP = ServerUtilities.IsPortFree(Settings.SecondaryPort);
			}
			else
			{
				bResponseFTP = true;;
			}
			if ((Settings.IsSpellCheckEnabled) && bResponse == false)
			{
				String sMsg;
				
				sMsg = "The Web-Server-Port is not free. \nPlease use another.";
				MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if ((Settings.IsMailEnabled) && bResponseFTP == false)
			{
				String sMsg;

				sMsg = "The FTP-Server-Port is not free. \nPlease use another.";
				MessageBox.Show(sMsg, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Settings.TargetPath = "";
			
			String sDatabase = this.txtLoad.Text;
				
			ServerUtilities.CreateCustomerFolders(sDatabase);

			// Same DataFolder rule as in LoadDatabase: the name is appended, and only
			// OnClearAllClick restores the base folder.
			Settings.DataFolder = Settings.DataFolder + sDatabase + "\\";
			
			Settings.SavePath = sDatabase.ToLower();
			Neuronen.OpenStorage(Settings.DataFolder, sDatabase, Settings.NeuronsPersisted);

			Settings.IsReadOnly = true;
			Settings.ResetFlags();

			//	close this page
			this.Close();
		}
		/// <summary>
		/// After a save, Clear becomes available.
		/// </summary>
		private void cmdSaveGM_Click(object sender, System.EventArgs e)
		{
			SaveDatabase(sender, e);
			this.cmdClear.Enabled = true;
		}
		/// <summary>
		/// Resyncs the word-swap box with the store each time the form's visibility changes.
		/// </summary>
		private void LoadDatabaseForm_VisibleChanged(object sender, System.EventArgs e)
		{
			this.chkWordSwapMode.Checked = Settings.WordlistStore.glb_WordSwap;
		}
		/// <summary>
		/// Repaints and pumps pending messages so the form is drawn before long work on the UI
		/// thread.
		/// </summary>
		private void LoadDatabaseForm_Activated(object sender, System.EventArgs e)
		{
			this.Refresh();
			Application.DoEvents();
		}
	}
}
