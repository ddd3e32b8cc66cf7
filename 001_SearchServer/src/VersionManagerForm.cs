/*
 * Upgrades stored neuron data from the old serialized .ndd file to the flat .nfa file, and records
 * in Settings.IsFilterActive whether the .nfa file is present. Both checks build the path as
 * DataFolder + SavePath + ".nfa". CheckConversionNeeded only reports presence, while
 * EnsureConverted runs ConvertNeuronFile when the file is missing and then marks the filter
 * active. Conversion runs on the caller's thread and updates this window's progress bar and labels
 * as it goes.
 */
namespace DalbeLia.SearchServer {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

	public class VersionManagerForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Label labelWhatToDo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public VersionManagerForm() {
			//
			// Required for Windows Form Designer support
			//
InitializeComponent();
		}

		/// <summary>
		/// Sets IsFilterActive to false when the .nfa file is absent and to true when it exists; it
		/// never converts anything.
		/// </summary>
		public void CheckConversionNeeded()
		{
			string ending = ".nfa";
			string savePath = Settings.SavePath;
			string neurodir = Settings.DataFolder;
			
			if(!File.Exists( neurodir + savePath + ending)) {
				Settings.IsFilterActive = false;							
				return;
			} else {
				Settings.IsFilterActive = true;
			}
		}
		/// <summary>
		/// IsFilterActive ends up true whenever this method returns normally; if the conversion
		/// throws, the flag is left as it was.
		/// </summary>
		public void EnsureConverted()
		{
			string ending = ".nfa";
			string savePath = Settings.SavePath;
			string neurodir = Settings.DataFolder;
			
			if(!File.Exists( neurodir + savePath + ending)) {
				// ISOLATED FILE CONVERTION, NEW NEURONAL STRUCT FROM OLD:
				ConvertNeuronFile(neurodir+savePath);				
			}	
			Settings.IsFilterActive = true;
			
		}

		/// <summary>
		/// Load the structure of a neuron ( this function):
		/// </summary>
		public void ConvertNeuronFile( string structPath ) {

			string ending = ".ndd";

			BinaryFormatter formatter;
			Neuronen actNeuron;

			// The old file holds a serialized int count followed by that many serialized Neuronen
			// objects, read in that order from one stream.
			Stream stream = File.OpenRead( structPath + ending );
			formatter = new BinaryFormatter();			

			// open the new file
			string new_path = structPath + ".nfa";
			// The new file is written raw: for each neuron, its father field and then its
			// mainstruct field, with no count or header.
			Stream new_file = File.Open(new_path , FileMode.OpenOrCreate , FileAccess.ReadWrite );
			BinaryWriter new_bw = new BinaryWriter(new_file);
			// On any failure, both streams are closed and the partly written .nfa file is deleted
			// before rethrowing, so a later EnsureConverted finds it missing and converts again.
			try {

			// Deserialize the number of neurons from the file
			int arrays = (int)formatter.Deserialize(stream);
				
			// now read all structs from file
			this.progressBar.Maximum = arrays;
			this.progressBar.Value = 0;
			this.labelWhatToDo.Text = "New neuro version found. Convert the structure!";
			// Refresh forces a repaint because the loop never returns to the message loop; the
			// handlers at the end of the class also repaint on visibility, parent, size, focus and
			// enable changes.
			this.Refresh();

			for(int j=0; j < arrays; j++ ) {					
				
				// read one neuronal struct out of old file:
				actNeuron = (Neuronen)formatter.Deserialize(stream);

				// write one new neuronal struct:
				new_bw.Write( actNeuron.father );
				new_bw.Write( actNeuron.mainstruct );
				
				// The bar runs from 0 to arrays-1, so with 200 neurons the last pass shows "199 /
				// 200" and the bar never reaches Maximum.
				this.progressBar.Value = j;
				this.labelProgress.Text = j.ToString() + " / " + arrays.ToString();
				this.labelProgress.Refresh();
			}
			} catch {
				stream.Close();
				new_file.Close();
				File.Delete(new_path);
				throw;
			}
			stream.Close();

			// close new file:
			new_file.Close();
			
		}
		#region Windows Form Designer generated code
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( VersionManagerForm ) );
			this.labelWhatToDo = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.labelProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWhatToDo
			// 
			this.labelWhatToDo.Location = new System.Drawing.Point( 8 , 40 );
			this.labelWhatToDo.Name = "lblWhatToDo";
			this.labelWhatToDo.Size = new System.Drawing.Size( 256 , 24 );
			this.labelWhatToDo.TabIndex = 0;
			this.labelWhatToDo.Text = "label1";
			this.labelWhatToDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prgBar
			// 
			this.progressBar.Location = new System.Drawing.Point( 8 , 72 );
			this.progressBar.Name = "prgBar";
			this.progressBar.Size = new System.Drawing.Size( 272 , 24 );
			this.progressBar.TabIndex = 1;
			// 
			// lblprogress
			// 
			this.labelProgress.Location = new System.Drawing.Point( 16 , 104 );
			this.labelProgress.Name = "lblprogress";
			this.labelProgress.Size = new System.Drawing.Size( 256 , 24 );
			this.labelProgress.TabIndex = 2;
			this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// scrVersionManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5 , 13 );
			this.ClientSize = new System.Drawing.Size( 292 , 141 );
			this.Controls.Add( this.labelProgress );
			this.Controls.Add( this.progressBar );
			this.Controls.Add( this.labelWhatToDo );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "scrVersionManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Version Manager";
			this.EnabledChanged += new System.EventHandler( this.VersionManagerForm_EnabledChanged );
			this.ParentChanged += new System.EventHandler( this.VersionManagerForm_ParentChanged );
			this.MinimumSizeChanged += new System.EventHandler( this.VersionManagerForm_MinimumSizeChanged );
			this.VisibleChanged += new System.EventHandler( this.VersionManagerForm_VisibleChanged );
			this.Enter += new System.EventHandler( this.VersionManagerForm_Enter );
			this.ResumeLayout( false );

		}

		#endregion
		private void VersionManagerForm_VisibleChanged( object sender , System.EventArgs e )
		{
			this.Refresh();
		}

		private void VersionManagerForm_ParentChanged( object sender , System.EventArgs e )
		{
			this.Refresh();
		}

		private void VersionManagerForm_MinimumSizeChanged( object sender , System.EventArgs e )
		{
			this.Refresh();
		}

		private void VersionManagerForm_Enter( object sender , System.EventArgs e )
		{
			this.Refresh();
		}

		private void VersionManagerForm_EnabledChanged( object sender , System.EventArgs e )
		{
			this.Refresh();
		}
	}
}
