/*
 * Defines a Windows Forms search dialog whose fields hold its layout controls, the current query
 * and hit position, and lists of options, filters, structures, highlights and temporary files.
 * Disposing the dialog deletes every path collected in tempFiles and then releases the component
 * container. Nested value types group the search options, the filter entries and the XML request
 * state. Static members give all instances one shared result table, data set, sorted cache and
 * auto-load flag. DelimiterSets supplies shared character arrays for splitting text into words and
 * sentences, plus a token struct.
 */
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Xml;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Zusammfassende Beschreibung für SmartPane.
	/// </summary>
	public class SearchDialog : System.Windows.Forms.Form
	{
		public System.Collections.ArrayList ResultItems;
		private System.Windows.Forms.Panel headerPanel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Panel searchPanel;
		private System.Windows.Forms.Panel queryPanel;
		private System.Windows.Forms.TextBox queryTextBox;
		private System.Windows.Forms.Button searchButton;
		private System.Windows.Forms.Label queryLabel;
		private System.Windows.Forms.Panel resultPanel;
		private System.Windows.Forms.Panel resultHeaderPanel;
		private System.Windows.Forms.Panel navigationPanel;
		private System.Windows.Forms.TextBox positionTextBox;
		private System.Windows.Forms.Button firstButton;
		private System.Windows.Forms.Button previousButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Button lastButton;
		private System.Windows.Forms.Panel textPanel;
		private System.Windows.Forms.RichTextBox resultTextBox;
		private System.Windows.Forms.CheckBox softCheckBox;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.CheckBox[] filterCheckBoxes;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel filterPanel;
		private System.Windows.Forms.Label filterLabel;
		private System.Windows.Forms.Label statusLabel;
		private System.Collections.ArrayList searchOptions;
		private System.Collections.ArrayList searchFilters;
		private System.Collections.ArrayList structures;
		private System.Collections.ArrayList hitList;
		private int currentIndex;
		private string currentQuery;
		private int hitCount;
		private RtfFormatter rtfFormatter;
		private System.Windows.Forms.Label countLabel;
		private System.Windows.Forms.Button closeButton;
		private System.Collections.ArrayList highlights;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Panel gridPanel;
		private System.Windows.Forms.DataGrid resultGrid;
		private System.Collections.ArrayList tempFiles;
		/// <summary>
		/// Static, so a single table and data set are shared by every dialog instance and outlive
		/// any one form.
		/// </summary>
		public static System.Data.DataTable ResultTable;
		public static System.Data.DataSet ResultData;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.CheckBox autoLoadCheckBox;
		private System.Windows.Forms.Label infoLabel;
		private System.Windows.Forms.Label hintLabel;

		public System.Threading.Thread WorkerThread;
		private int selectedRow;

		/// <summary>
		/// Die nicht verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Files and components are released only on explicit disposal; when called from the
			// finalizer with disposing false, just the base cleanup runs.
			if( disposing )
			{
				for(int i=0; i < tempFiles.Count; i++)
				{
					// File.Delete ignores a path that no longer exists but throws for a locked or
					// invalid one, which ends the loop early and skips disposing components.
					System.IO.File.Delete((string)tempFiles[i]);
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// A value type: storing it in searchOptions boxes a copy of the scalar fields, while every
		/// copy still points to the same Results list.
		/// </summary>
		public struct SearchOptions
		{
			public string Query;
			public bool IsSoft;
			public System.Collections.ArrayList Results;
			public int Position;
			public bool IsVisible;
			public int Total;
		}

		// structure for searching answers
		public struct SearchFilter
		{
			public string Title;
			public string Value;
			public string Description;
			public bool Enabled;
		}

		/// <summary>
		/// Process-wide SortedList: keys stay in sorted order and Add rejects a duplicate key with
		/// an exception.
		/// </summary>
		public static System.Collections.SortedList ResultCache = new System.Collections.SortedList();
		public static bool AutoLoad = true;

		public struct XmlRequest
		{
			public int StartIndex;
			public int EndIndex;
			public System.Xml.XmlDocument Document;
			public string Url;
			public string Path;
			public string Message;
			public System.Collections.ArrayList Children;
			public bool IsLoaded;
		}
	}


	public class DelimiterSets
	{
		/// <summary>
		/// Static and writable, so changing an element affects every user; '?' counts both as a
		/// word separator and as a sentence end, and the two sentence arrays hold the same three
		/// characters.
		/// </summary>
		public static char[] WordSeparators = new char[] {' ', '?', '-'};
		public static char[] SentenceEnders = new char[] {'.', '?', '!'};
		public static char[] SentenceTerminators = new char[] {'.', '?', '!'};

		public struct TextToken
		{
			public string Text;
			public int StartOffset;
			public int Length;
			public short Kind;
		}
	}
}
