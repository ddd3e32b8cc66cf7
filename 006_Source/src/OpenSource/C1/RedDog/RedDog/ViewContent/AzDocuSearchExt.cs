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

		private SearchCommunicator _communicator;
		private ResultTree _resultTree;
        private string _searchText;
        private System.Resources.ResourceManager _resources;

        private string _indexName;
        private int _pageIndex;
        private int _pageSize;
        private int _resultCount;
        private string _selectedDocument;

        private ArrayList _indexFields;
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
        private bool _isSearching = false;
		private string _lastQuery = string.Empty;
		private ResultTree _previousResult = null;
        private bool _isClosing = false;
        private ViewState _state = ViewState.None;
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

        #region Dispose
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
