/*
 * A search window that sends the typed words to the selected index and shows two things: a
 * scrollable column of clickable terms from Associate, and the hits from Select, one document at a
 * time. Search drives everything. It stores the term list in _resultRows and the hit keys in
 * _hitList, resets _currentPage, and then calls ShowWords and ShowHit to render them. The scroll
 * handlers reuse _resultRows and _scrollOffset to position rows. The paging buttons move
 * _currentPage and call ShowHit again, which fetches that hit into the shared _resultTree and
 * renders its fields as RTF.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Windows.Forms;


using Microsoft.Win32;

using BrameRia.RedDog;
using BrameRia.SearchAPI.Communication;
using BrameRia.SearchAPI.Data;

namespace BrameRia.RedDog.ViewContent
{
    public class SearchResultsForm : Form
    {
		
		#region Variable

		/// <summary>
		/// Built from the server link and used for each Associate, Select and Fetch call, always
		/// with _indexName converted to an int.
		/// </summary>
		private SearchCommunicator _communicator;
		private ResultTree _resultTree;
        private string _searchText;
        private System.Resources.ResourceManager _resources;

        private string _indexName;
        private int _pageIndex;
        private int _pageSize;
        /// <summary>
        /// Number of keys Select returned, capped by _pageSize; ShowHit uses it for the counter and
        /// the end-of-list checks.
        /// </summary>
        private int _resultCount;
        private string _selectedDocument;

        private ArrayList _indexFields;
		/// <summary>
		/// Term strings from the last Associate call, one LinkLabel row each in panel7.
		/// </summary>
		ArrayList _resultRows = new ArrayList();


        private System.Collections.SortedList _sortedResults = null;
        private string _sortColumn = string.Empty;

		private Panel _headerPanel;
		private System.Windows.Forms.Panel _contentPanel;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.Panel _listPanel;
		private System.Collections.ArrayList _treeEntries;

		private int _firstVisibleRow;
		private int _visibleRowCount;
		private int _rowHeight = 0;
        /// <summary>
        /// Pixels the term column is scrolled down; each row's Top is i * _rowHeight minus this
        /// value.
        /// </summary>
        private int _scrollOffset = 0;

		private OOGroup.Windows.Forms.ImageButton btnSearch;
		private OOGroup.Windows.Forms.ImageButton imageButton1;
		private OOGroup.Windows.Forms.ImageButton imageButton2;
		private OOGroup.Windows.Forms.ImageButton imageButton3;
		private OOGroup.Windows.Forms.ImageButton imageButton4;
		private OOGroup.Windows.Forms.ImageButton button5;
		private OOGroup.Windows.Forms.ImageButton button6;
		private OOGroup.Windows.Forms.ImageButton button4;
		private int _selectedIndex;
		private System.Collections.ArrayList _hitList;
		private System.Collections.SortedList _hitsSorted = null;
		private string _queryText = string.Empty;
		private string _queryFields = string.Empty;
        /// <summary>
        /// Blocks a second Search while one runs, such as a link click or Enter during the wait
        /// cursor.
        /// </summary>
        private bool _isSearching = false;
		private string _lastQuery = string.Empty;
		private ResultTree _previousResult = null;
        private bool _isClosing = false;
        private ViewState _state = ViewState.None;
        /// <summary>
        /// Zero-based position of the shown document in _hitList, not a page number.
        /// </summary>
        private int _currentPage;
        private string _statusText;

		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TrackBar _zoomTrackBar;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ImageList imageListIcons;
		private Panel panel5;
		private Panel panel13;
		private Panel panel16;
		private Panel panel19;
		private Panel panel21;
		private VScrollBar vScrollBar2;
		private Panel panel22;
		private Button button3;
		private ImageList imageList1;
		private Panel panel23;
		private Panel panel24;
		private PictureBox pictureBox2;
		private Panel panel25;
		private ImageList imageList2;
		private Panel panel26;
		private Panel panel27;
		private Label label5;
		private RichTextBox richTextBox1;
		private PictureBox pictureBox1;
		private ImageList imageList3;
        private PictureBox pictureBox3;
		private ImageList imageList4;
		private Button button7;
		private PictureBox pictureBox4;
		private ImageList imageList5;
		private Button button9;
		private ImageList imageList6;
		private ImageList imageList8;
		private Button button2;
		private Button button10;
		private Button button11;
		private Button button12;
		private ImageList imageList7;
		private Button button14;
		private Button button8;
		private Button button13;
		private System.ComponentModel.IContainer components;
		private int _savedWidth;
		private int _savedHeight;
		private bool _layoutDone;

        public struct TreeEntry
		{
            private string _text;
            private System.Windows.Forms.TreeNode _node;
        };

        private enum ViewState
        {
            None = 0,
            Idle = 1,
            Loading = 2,
            Ready = 3,
            Searching = 4,
            Results = 5,
            Empty = 6,
            reset = 7,
            Cancelled = 8,
            Saving = 9,
            Closing = 10,
            Done = 11,
            
        }



        #endregion

        #region Ansicht
        /// <summary>
        /// Semantische Suche: zu den Suchwörtern die Begriffe, die im Index mit ihnen zusammen vorkommen (asso),
        /// und die Treffer (select), Dokument für Dokument mit hervorgehobenen Suchwörtern. Ein Klick auf einen
        /// Begriff sucht nach ihm.
        /// </summary>
        public SearchResultsForm()
        {
            _resources = new System.Resources.ResourceManager(typeof(SearchResultsForm));
            _communicator = new SearchCommunicator(DalbeLia.SearchServer.Settings.ServerLink);
            _resultTree = new ResultTree();
            _indexName = DalbeLia.SearchServer.Settings.ServerLink.GetSelectedIndex().ToString();
            _pageSize = 100;
            // Must be set before InitializeComponent, because that method copies _rowHeight into
            // vScrollBar1.SmallChange.
            _rowHeight = 20;
            _hitList = new ArrayList();
            _indexFields = new ArrayList();
            InitializeComponent();
            _state = ViewState.Idle;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._headerPanel = new Panel();
            this.comboBox1 = new ComboBox();
            this.btnSearch = new OOGroup.Windows.Forms.ImageButton();
            this._listPanel = new Panel();
            this.label2 = new Label();
            this.panel7 = new Panel();
            this.vScrollBar1 = new VScrollBar();
            this._contentPanel = new Panel();
            this.panel6 = new Panel();
            this.imageButton1 = new OOGroup.Windows.Forms.ImageButton();
            this.imageButton2 = new OOGroup.Windows.Forms.ImageButton();
            this.imageButton3 = new OOGroup.Windows.Forms.ImageButton();
            this.imageButton4 = new OOGroup.Windows.Forms.ImageButton();
            this.label3 = new Label();
            this._zoomTrackBar = new TrackBar();
            this.richTextBox1 = new RichTextBox();
            this.label4 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            // _headerPanel: Suchwörter und Suchen
            this._headerPanel.Dock = DockStyle.Top;
            this._headerPanel.Height = 34;
            this._headerPanel.Controls.AddRange(new Control[] { this.comboBox1, this.btnSearch });
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SetBounds(6, 6, 400, 21);
            this.comboBox1.KeyUp += new KeyEventHandler(this.comboBox1_KeyUp);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.SetBounds(412, 5, 80, 23);
            this.btnSearch.Text = _resources.GetString("btnSearch.Text");
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // _listPanel: die verwandten Begriffe
            this._listPanel.Dock = DockStyle.Left;
            this._listPanel.Width = 200;
            this._listPanel.Controls.AddRange(new Control[] { this.panel7, this.vScrollBar1, this.label2 });
            this.label2.Dock = DockStyle.Top;
            this.label2.Height = 20;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Text = _resources.GetString("label2.Text");
            this.panel7.Name = "panel7";
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Resize += new System.EventHandler(this.panel7_Resize);
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.SmallChange = _rowHeight;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            // _contentPanel: Blättern, Zoom und das Dokument
            this._contentPanel.Dock = DockStyle.Fill;
            this._contentPanel.Controls.AddRange(new Control[] { this.richTextBox1, this.panel6 });
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Height = 32;
            this.panel6.Controls.AddRange(new Control[] { this.imageButton1, this.imageButton2, this.label3, this.imageButton3, this.imageButton4, this._zoomTrackBar });
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.SetBounds(4, 4, 25, 25);
            this.imageButton1.Text = "|<";
            this.imageButton1.Click += new System.EventHandler(this.imageButton1_Click);
            this.imageButton2.Name = "imageButton2";
            this.imageButton2.SetBounds(32, 4, 25, 25);
            this.imageButton2.Text = "<";
            this.imageButton2.Click += new System.EventHandler(this.imageButton2_Click);
            this.label3.Name = "label3";
            this.label3.SetBounds(60, 8, 80, 20);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.imageButton3.Name = "imageButton3";
            this.imageButton3.SetBounds(143, 4, 25, 25);
            this.imageButton3.Text = ">";
            this.imageButton3.Click += new System.EventHandler(this.imageButton3_Click);
            this.imageButton4.Name = "imageButton4";
            this.imageButton4.SetBounds(171, 4, 25, 25);
            this.imageButton4.Text = ">|";
            this.imageButton4.Click += new System.EventHandler(this.imageButton4_Click);
            this._zoomTrackBar.SetBounds(210, 2, 150, 28);
            this._zoomTrackBar.TabStop = false;
            this._zoomTrackBar.Scroll += new System.EventHandler(this._zoomTrackBar_Scroll);
            this.toolTip1.SetToolTip(this._zoomTrackBar, "Zoom");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            // label4: Zeile mit der Trefferzahl
            this.label4.Name = "label4";
            this.label4.Dock = DockStyle.Bottom;
            this.label4.Height = 20;
            // SearchResultsForm
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.AddRange(new Control[] { this._contentPanel, this._listPanel, this._headerPanel, this.label4 });
            this.Name = "SearchResultsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = _resources.GetString("$this.Text");
        }

        /// <summary>
        /// Both the button and Enter in the combo box go through Search, so they behave the same.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            Search();
        }

        private void comboBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Search();
        }

        private void Search()
        {
            // An empty or whitespace-only input does nothing and leaves the previous results on
            // screen.
            _searchText = comboBox1.Text.Trim();
            if (_searchText.Length == 0 || _isSearching)
                return;
            _isSearching = true;
            _state = ViewState.Searching;
            Cursor = Cursors.WaitCursor;
            // The finally block restores the cursor and clears _isSearching even if a communicator
            // call throws, so later searches are not locked out.
            try
            {
            if (!comboBox1.Items.Contains(_searchText))
                comboBox1.Items.Insert(0, _searchText);
            // Repeated spaces are dropped, so "red  dog" becomes "red and dog" and _lastQuery
            // becomes "select * where red and dog".
            _queryText = string.Join(" and ", _searchText.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
            _lastQuery = "select * where " + _queryText;
            _resultRows = _communicator.Associate(System.Convert.ToInt32(_indexName), _queryText, 50);
            // The scroll position is reset before ShowWords, so the new rows are laid out from the
            // top and match the scrollbar at 0.
            _scrollOffset = 0;
            vScrollBar1.Value = 0;
            ShowWords();
            _hitList = _communicator.Select(System.Convert.ToInt32(_indexName), _lastQuery, _pageSize);
            _resultCount = _hitList.Count;
            // A new search always starts at the first hit.
            _currentPage = 0;
            _statusText = string.Format(_resources.GetString("HitCount"), _resultCount);
            label4.Text = _statusText;
            ShowHit();
            _state = _resultCount > 0 ? ViewState.Results : ViewState.Empty;
            }
            finally
            {
            Cursor = Cursors.Default;
            _isSearching = false;
            }
        }

        // eine Zeile je verwandtem Begriff
        private void ShowWords()
        {
            // Removes the old rows and rebuilds one LinkLabel per term, so the rows stay
            // index-aligned with _resultRows for the scroll handler.
            panel7.Controls.Clear();
            for (int i = 0; i < _resultRows.Count; i++)
            {
                LinkLabel word = new LinkLabel();
                word.Text = (string)_resultRows[i];
                word.SetBounds(4, i * _rowHeight - _scrollOffset, panel7.Width - 4, _rowHeight);
                word.LinkClicked += new LinkLabelLinkClickedEventHandler(this.word_LinkClicked);
                panel7.Controls.Add(word);
            }
            // Recomputes the scroll range for the new row count, since the panel size itself did
            // not change.
            panel7_Resize(null, null);
        }

        private void word_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The clicked term replaces the input and is searched at once, which also adds it to
            // the combo box history.
            comboBox1.Text = ((LinkLabel)sender).Text;
            Search();
        }

        private void panel7_Resize(object sender, System.EventArgs e)
        {
            // Example: 30 terms at 20 px in a 200 px panel give a scroll maximum of 400 +
            // LargeChange - 1. The highest value a user can reach is Maximum - LargeChange + 1 =
            // 400, which puts the last row's bottom at the panel's bottom. If the list fits, the
            // range collapses to 0.
            _visibleRowCount = panel7.Height / _rowHeight;
            vScrollBar1.Maximum = System.Math.Max(0, _resultRows.Count * _rowHeight - panel7.Height) + vScrollBar1.LargeChange - 1;
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            _scrollOffset = e.NewValue;
            // Example: NewValue 45 gives first visible row 2, and row 0 moves to Top -45.
            _firstVisibleRow = _scrollOffset / _rowHeight;
            for (int i = 0; i < panel7.Controls.Count; i++)
                panel7.Controls[i].Top = i * _rowHeight - _scrollOffset;
        }

        // das Dokument an der Stelle _currentPage der Treffer, alle Felder mit Namen, die Suchwörter hervorgehoben
        private void ShowHit()
        {
            richTextBox1.Clear();
            // Shows the one-based position, such as "3 / 10", or "0 / 0" when there are no hits.
            label3.Text = (_resultCount > 0 ? _currentPage + 1 : 0) + " / " + _resultCount;
            imageButton1.Enabled = imageButton2.Enabled = _currentPage > 0;
            // Disabling the buttons at either end is what keeps the prev/next handlers from moving
            // _currentPage outside 0.._resultCount-1.
            imageButton3.Enabled = imageButton4.Enabled = _currentPage < _resultCount - 1;
            if (_resultCount == 0)
                return;
            _selectedDocument = (string)_hitList[_currentPage];
            // If the fetch fails, the text box stays cleared and the counter still shows the
            // position.
            if (!_communicator.Fetch(System.Convert.ToInt32(_indexName), _selectedDocument, _resultTree))
                return;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // The fields of _resultTree are addressed from 1 to FieldCount inclusive.
            for (int i = 1; i <= _resultTree.FieldCount; i++)
            {
                // Backslashes are escaped first so that the backslashes added for braces are not
                // doubled. For example, a{b}\ becomes a\{b\}\\, which RTF shows as literal text.
                string value = _resultTree.GetValue(i).Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
                // Each field name is bold; group entries get no colon after the name.
                text.Append(@"{\b " + _resultTree.GetName(i) + (_resultTree.IsGroup(i) ? "" : ":") + @"} " + value + "\n");
            }
            RtfFormatter formatter = new RtfFormatter();
            formatter.SetMode(RtfFormatter.FormatMode.Rtf);
            // Newlines become \par only after highlighting, so the formatter sees plain line
            // breaks, one field per line.
            richTextBox1.Rtf = formatter.Highlight(text.ToString(), _searchText.Split(' ')).Replace("\n", @"\par ");
            // Applies the trackbar's current zoom to the newly loaded text.
            _zoomTrackBar_Scroll(null, null);
        }

        private void imageButton1_Click(object sender, System.EventArgs e)
        {
            _currentPage = 0;
            ShowHit();
        }

        private void imageButton2_Click(object sender, System.EventArgs e)
        {
            _currentPage--;
            ShowHit();
        }

        private void imageButton3_Click(object sender, System.EventArgs e)
        {
            _currentPage++;
            ShowHit();
        }

        private void imageButton4_Click(object sender, System.EventArgs e)
        {
            _currentPage = _resultCount - 1;
            ShowHit();
        }

        private void _zoomTrackBar_Scroll(object sender, System.EventArgs e)
        {
            // Example: trackbar value 5 gives a zoom factor of 1.5; value 0 gives 1.0.
            richTextBox1.ZoomFactor = 1f + _zoomTrackBar.Value / 10f;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the component container that owns toolTip1, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
