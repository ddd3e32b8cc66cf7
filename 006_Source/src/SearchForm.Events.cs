/*
 * Handles the search form's events. RunSearch2 turns priority-list queries into AttachmentRecord
 * entries in ResultLookup and then filters and pages them. Other handlers open a chosen result,
 * control how result tree groups expand, colour the caption panels, pass check marks down the path
 * tree, and manage server selection, liveness and connection settings. Many handlers share
 * AppState.Connection's selected index as a cursor: they save it, switch to each server in turn,
 * and restore it. AppState.PendingItems holds one ArrayList per server. RunSearch2's merged mode
 * adds one extra list at the end, and hasSavedResults records whether that list is there.
 */
namespace BrameRia.RedDog
{
	using System;
	using System.Collections;
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Xml;
	using Crownwood.DotNetMagic.Controls;
	using Crownwood.DotNetMagic.Docking;
	using Crownwood.DotNetMagic.Forms;
	using Crownwood.DotNetMagic.Menus;

	public partial class SearchForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Picks the query from the name of the button that raised the event. "ShowRecordsHigh"
        /// uses the user list with direction 1, and "ShowRecordsLow" uses the global list with
        /// direction -1. When SortDescendingCommand is not pushed, it queries each server
        /// separately. Otherwise it builds one merged result over the selected engine tags and
        /// appends it to PendingItems.
        /// </summary>
        private void RunSearch2(object sender, EventArgs args)
        {
            primaryButton.Enabled = false;
            clearButton.Enabled = false;
            doneButton.Enabled = false;
            SortedList entries = new SortedList();
            SortedList dbEntries = new SortedList();
            // Separates several database names in the engine tag string and in the merged source
            // names.
            char separator = '\x1b';
            string serverName = "";
            string database = "";
            int direction = 0;
            // A previous merged run appended one extra list to the end of PendingItems. Removing
            // it here brings the list back to one entry per server. Resetting the flag also means
            // the per-server queries below receive false, while the merged branch sets it to true
            // before querying.
            if (hasSavedResults)
            {
                AppState.PendingItems.RemoveAt(AppState.PendingItems.Count - 1);
                hasSavedResults = false;
            }
            // Key for ResultLookup. It counts from 0 across every server, so keys stay unique and
            // follow insertion order.
            int resultIndex = 0;
            currentQuery2 = "";
            pendingHits.Clear();
            AllResults.Clear();
            ResultLookup.Clear();
            hitCount = 0;
            ResetFilterCounts(true);
            bookmarks.Clear();
            bool found = false;
            string command = "";
            // Takes the command from a Button's name. If the cast throws, ButtonWithStyle is tried
            // instead, and any other sender type makes that second cast throw out of the handler.
            try
            {
                Button button = (Button)sender;
                command = button.Name;
            }
            catch
            {
                ButtonWithStyle styledButton = (ButtonWithStyle)sender;
                command = styledButton.Name;
            }
            if (!SortDescendingCommand.Pushed)
            {
                // The loop moves the connection's selected server, so the current selection is
                // saved and restored after each pass.
                int savedIndex = AppState.Connection.GetSelectedIndex();
                int serverCount = -1;
                // When StartIndex is below 4, only server 0 is queried and its menu check is
                // ignored. Otherwise the loop covers serverMenuCommands.Length - 2 servers and
                // skips unchecked ones. For example, 5 menu commands give servers 0 to 2.
                if (AppState.StartIndex < 4)
                {
                    serverCount = 1;
                }
                else
                {
                    serverCount = serverMenuCommands.Length - 2;
                }
                for (int server = 0; server < serverCount; server++)
                {
                    if (AppState.StartIndex < 4 || serverMenuCommands[server].Checked)
                    {
                        AppState.Connection.SetSelectedIndex(server);
                        serverName = AppState.Connection.GetServerName();
                        database = AppState.Connection.GetServerDatabase();
                        // Any other command leaves entries as it was, at first the empty
                        // SortedList, and direction stays 0.
                        switch (command)
                        {
                            case "ShowRecordsHigh":
                                entries = AppState.PriorityList.GetUserList(serverName, database, hasSavedResults);
                                direction = 1;
                                break;
                            case "ShowRecordsLow":
                                entries = AppState.PriorityList.GetGlobalList(serverName, database, hasSavedResults);
                                direction = -1;
                                ImportanceFilter.lowCheckBox.Checked = true;

                                break;
                        }
                        _ = (System.Collections.ArrayList)AppState.PendingItems[server];
                        // Set for every visited server, even when the list is null or empty, so
                        // filtering and paging run afterwards.
                        found = true;
                        if (entries != null)
                        {
                            hitCount = hitCount + entries.Count;
                            for (int entryIndex = 0; entryIndex < entries.Count; entryIndex++)
                            {
                                var entry = (BrameRia.RedDog.PrioList.PriorityStore.PrioEntry)entries.GetByIndex(entryIndex);

                                // Key has the form Handle:Structure:Ticks. For example, Handle 12,
                                // Structure 3 and Ticks 99 give "12:3:99".
                                var key =
                                    entry.Handle.ToString() + ":" + entry.Structure.ToString() + ":" +
                                    entry.Ticks.ToString();
                                AllResults.Add(key);
                                var record = new AttachmentRecord(entry.Handle, entry.Structure, entry.Ticks);
                                // ParentIndex is the server position and ItemIndex is that
                                // position plus one. Every record shares the same bookmarks list
                                // as its Children.
                                record.ParentIndex = server;
                                record.Children = bookmarks;
                                record.IsExpanded = false;
                                record.ItemIndex = server + 1;
                                record.Location = serverName;
                                record.Sender = database;
                                record.Count = direction;
                                ResultLookup.Add(resultIndex, record);
                                resultIndex++;
                                // When StartIndex is above 3, each server's database checkbox Text
                                // holds a running hit count, raised by one per record.
                                // Convert.ToInt32 throws if that Text is not numeric.
                                if (AppState.StartIndex > 3)
                                {
                                    var counter = Convert.ToInt32(DatabaseFilter.DatabaseCheckBoxes[record.ParentIndex].Text) + 1;
                                    DatabaseFilter.DatabaseCheckBoxes[record.ParentIndex].Text = counter.ToString();
                                }
                            }
                        }
                    }
                    // Runs for skipped servers as well, so the selection is always back to
                    // savedIndex when the loop ends.
                    AppState.Connection.SetSelectedIndex(savedIndex);
                }
            }
            else
            {
                // Merged mode. The server name is empty, and the database string is the selected
                // engine tags, possibly several names joined by the separator.
                serverName = "";
                database = AdvancedFilter.GetSelectedEngineTags();
                hasSavedResults = true;
                // sources runs parallel to entries by position and holds the database names that
                // returned each key. notes and resultNodes hold each distinct note and its
                // ResultNode in the same order.
                ArrayList sources = new ArrayList();
                ArrayList notes = new ArrayList();
                ArrayList resultNodes = new ArrayList();
                switch (command)
                {
                    case "ShowRecordsHigh":
                        // Several databases: their lists are merged into entries by key.
                        if (database.IndexOf(separator) > -1)
                        {
                            string[] databases = database.Split(separator);
                            for (int dbIndex = 0; dbIndex < databases.Length; dbIndex++)
                            {
                                dbEntries = AppState.PriorityList.GetUserList(serverName, databases[dbIndex], hasSavedResults);
                                if (dbEntries != null)
                                {
                                    for (int entryIndex = 0; entryIndex < dbEntries.Count; entryIndex++)
                                    {
                                        var entryKey = (string)dbEntries.GetKey(entryIndex);
                                        var entry = (BrameRia.RedDog.PrioList.PriorityStore.PrioEntry)dbEntries.GetByIndex(entryIndex);

                                        var newKey = entryKey;
                                        // For a new key, the entry is added and its database name
                                        // is inserted at the sorted position the SortedList gave
                                        // the key, keeping sources aligned with entries. For a
                                        // repeated key, the first entry is kept and the name is
                                        // appended. For example, key "a" found in db1 and then db2
                                        // ends with sources "db1", separator, "db2".
                                        int position = entries.IndexOfKey(entryKey);
                                        if (position < 0)
                                        {
                                            entries.Add(newKey, entry);
                                            sources.Insert(entries.IndexOfKey(newKey), databases[dbIndex]);
                                        }
                                        else
                                        {
                                            var source = (string)sources[position];
                                            source = source + separator.ToString() + databases[dbIndex];
                                            sources[position] = source;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single database replaces entries with the query result, which may
                            // be null.
                            entries = AppState.PriorityList.GetUserList(serverName, database, hasSavedResults);
                        }
                        direction = 1;
                        break;
                    case "ShowRecordsLow":
                        if (database.IndexOf(separator) > -1)
                        {
                            string[] databases = database.Split(separator);
                            for (int dbIndex = 0; dbIndex < databases.Length; dbIndex++)
                            {
                                // Same key merge as the high case, but over the global lists.
                                dbEntries = AppState.PriorityList.GetGlobalList(serverName, databases[dbIndex], hasSavedResults);
                                if (dbEntries != null)
                                {
                                    for (int entryIndex = 0; entryIndex < dbEntries.Count; entryIndex++)
                                    {
                                        var entryKey = (string)dbEntries.GetKey(entryIndex);
                                        var entry = (BrameRia.RedDog.PrioList.PriorityStore.PrioEntry)dbEntries.GetByIndex(entryIndex);

                                        var newKey = entryKey;
                                        int position = entries.IndexOfKey(entryKey);
                                        if (position < 0)
                                        {
                                            entries.Add(newKey, entry);
                                            sources.Insert(entries.IndexOfKey(newKey), databases[dbIndex]);
                                        }
                                        else
                                        {
                                            var source = (string)sources[position];
                                            source = source + separator.ToString() + databases[dbIndex];
                                            sources[position] = source;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            entries = AppState.PriorityList.GetGlobalList(serverName, database, hasSavedResults);
                        }

                        direction = -1;
                        ImportanceFilter.lowCheckBox.Checked = true;

                        break;
                }
                // A null result from the single-database query leads to BuildDateResultNodes
                // instead, and found stays false.
                if (entries != null)
                {
                    found = true;
                    hitCount = hitCount + entries.Count;
                    for (int entryIndex = 0; entryIndex < entries.Count; entryIndex++)
                    {
                        var entry = (BrameRia.RedDog.PrioList.PriorityStore.PrioEntry)entries.GetByIndex(entryIndex);
                        // Position of the entry's note among the distinct notes, using
                        // ArrayList.IndexOf and therefore Equals. The first time a note is seen,
                        // its ResultNode is created.
                        var noteIndex = notes.IndexOf(entry.Note);
                        if (noteIndex < 0)
                        {
                            var resultNode = new SearchResultLoader.ResultNode(entry.Note);
                            notes.Add(entry.Note);
                            resultNodes.Add(resultNode);
                            noteIndex = notes.IndexOf(entry.Note);
                        }
                        // Key has the form Handle:noteIndex:1. For example, handle 7 with the
                        // first distinct note gives "7:0:1".
                        var key =
                            entry.Handle.ToString() + ":" + noteIndex.ToString() + ":" +
                            "1";
                        AllResults.Add(key);
                        var record = new AttachmentRecord(entry.Handle, noteIndex, entry.Ticks);
                        // Equals the index that resultNodes will take when it is appended after
                        // the loop.
                        record.ParentIndex = AppState.PendingItems.Count;
                        record.Children = bookmarks;
                        record.IsExpanded = true;
                        record.ItemIndex = entryIndex + 1;
                        record.Location = serverName;
                        // sources is filled only when the tag string held a separator. In the
                        // single-database case every record takes the whole database string.
                        if (database.IndexOf(separator) > -1)
                        {
                            record.Sender = (string)sources[entryIndex];
                        }
                        else
                        {
                            record.Sender = database;
                        }
                        record.Count = direction;
                        record.Subject = entry.Description;
                        record.Tag = entry.Note;
                        record.Comment = entry.Label;
                        record.IsSelected = true;
                        // Escaping the description keeps markup characters in it from breaking the
                        // XML that InnerXml parses.
                        var document = new XmlDocument();
                        document.InnerXml = "<Teaser>" + XmlText.EscapeXml(record.Subject) + "</Teaser>";
                        record.Document = document;
                        ResultLookup.Add(resultIndex, record);
                        resultIndex++;
                    }
                }
                else
                {
                    BuildDateResultNodes();
                }
                // Appended even when empty. The next run removes it through hasSavedResults.
                AppState.PendingItems.Add(resultNodes);
            }
            // Both branches reset the counter label. Only a run that queried calls
            // ApplyHitFilters, FilterHits and ShowPage, in that order.
            if (found)
            {
                displayCountLabel.Text = "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0";
                ApplyHitFilters();
                FilterHits();
                ShowPage();
            }
            else
            {
                displayCountLabel.Text = "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0";
            }
            Refresh();
        }

        /// <summary>
        /// The node Tag is a position in ResultLookup, with negative values marking non-record
        /// nodes that are only expanded. A record with IsSelected set opens its mapped hit's
        /// Comment in the browser. A valid record opens the content viewer, and any other record
        /// shows an XML error dialog.
        /// </summary>
        private void OpenSelectedNode(object sender, EventArgs args)
        {
            var tree = (TreeControl)sender;
            Node node = tree.SelectedNode;
            if (node != null)
            {
                node.Expand();
                var index = (int)node.Tag;
                if (index > -1)
                {
                    var record = (AttachmentRecord)ResultLookup.GetByIndex(index);
                    if (record.IsSelected)
                    {
                        // hitIndexes maps the tree index to the ResultLookup position of the hit
                        // record. That record's Comment, which merged mode sets from the entry's
                        // Label, is passed to iexplore.exe.
                        var hitIndex = (int)hitIndexes[index];
                        AttachmentRecord hit = (AttachmentRecord)ResultLookup.GetByIndex(hitIndex);
                        System.Diagnostics.Process.Start("iexplore.exe", hit.Comment);
                        return;
                    }
                    Form viewer;
                    if (record.IsValid)
                    {
                        // The viewer gets a 1-based position and the shared lookup, tree and query
                        // state.
                        viewer = new BrameRia.RedDog.ViewContent_V2.ViewContentForm(record.ParentIndex, index + 1, currentQuery, pendingItems, currentQuery2, lastQuery, ResultLookup, itemTree, resources);
                        viewer.Show();
                        viewer.Focus();
                    }
                    else
                    {
                        var message = resources.GetString("frmSearchDlgXP.XmlRequestError");
                        var text = record.Document.InnerText;
                        // Only text from a "<?" found after position 0 is appended. Otherwise the
                        // whole text is appended. For example, "Error <?xml ..." appends "<?xml
                        // ...".
                        var start = text.IndexOf("<?");
                        if (start > 0)
                        {
                            message = message + text.Substring(start, text.Length - start);
                        }
                        else
                        {
                            message = message + text;
                        }
                        Form dialog = new BrameRia.RedDog.MsgDialog.ErrorDialog(
                            resources.GetString("frmSearchDlgXP.XmlRequestErrorHeader"),
                            message, false, resources);
                        dialog.ShowDialog();
                    }
                }
			}
		}
		
        /// <summary>
        /// Nodes tagged -2 cannot stay selected, so the selection moves to their parent.
        /// </summary>
        private void OnNodeSelected(TreeControl tree, NodeEventArgs args)
        {
            Node node = args.Node;
            var index = (int)node.Tag;
            if (index == -2)
            {
                node.Deselect();
                node.Parent.Select();
            }
        }
        
        /// <summary>
        /// A node tagged -2 toggles itself directly. For a node tagged -1, the last pointer
        /// position decides the action and the default toggle is always cancelled. Other nodes
        /// toggle normally.
        /// </summary>
        private void OnNodeBeforeToggle(TreeControl tree, CancelNodeEventArgs args)
        {
            Node node = args.Node;
            var index = (int)node.Tag;
            if (index == -2)
            {
                if (node.IsExpanded)
                {
                    node.Collapse();
                }
                else
                {
                    node.Expand();
                }
            }
            else
            {
                // Writes the tag, image size, group gap and last pointer X to the console.
                Console.WriteLine("Nr: " + index + " Image size: " + node.Image.Size + " Gapleft: " + itemTree.GroupExtraLeft + " MDx: " + dragStartPoint.X);
                if (index == -1)
                {
                    var clickX = dragStartPoint.X;
                    var left = itemTree.GroupExtraLeft;
                    var right = itemTree.GroupExtraLeft + node.Image.Size.Width;
                    clickX = clickX - itemTree.GroupExtraLeft;
                    left = 0;
                    // After the shift, the clickable band runs from 0 to the image width minus a
                    // third of it, using integer division. With a 16-pixel image, right is 16 - 5
                    // = 11 and right / 2 is 5. Clicks at 0 to 4 collapse the children, 6 to 11
                    // expand them, and 5 collapses and then expands them.
                    right = right - itemTree.GroupExtraLeft - node.Image.Size.Width / 3;
                    if (clickX >= left & clickX <= right)
                    {
                        if (clickX <= right / 2)
                        {
                            for (int child = 0; child < node.Nodes.Count; child++)
                            {
                                node.Nodes[child].Collapse();
                            }
                        }
                        if (clickX >= right / 2)
                        {
                            for (int child = 0; child < node.Nodes.Count; child++)
                            {
                                node.Nodes[child].Expand();
                            }
                        }
                        // The group node itself stays expanded whichever half was clicked.
                        node.Expand();
                        args.Cancel = true;
                    }
                    // Cancelled outside the band too, so nodes tagged -1 never toggle by the
                    // default action.
                    args.Cancel = true;
                }
            }
        }
        
        /// <summary>
        /// Updated on both mouse down and mouse move, so it always holds the latest pointer
        /// position, which OnNodeBeforeToggle reads.
        /// </summary>
        private void TrackMouseDown(object sender, MouseEventArgs args)
        {
            dragStartPoint.X = args.X;
            dragStartPoint.Y = args.Y;
        }
        
        private void TrackMouseMove(object sender, MouseEventArgs args)
        {
            dragStartPoint.X = args.X;
            dragStartPoint.Y = args.Y;
        }
        
        /// <summary>
        /// Character codes 13 and 21 both start a search with null arguments. They are marked
        /// handled so the text box does not process them further.
        /// </summary>
        private void OnKeyPressed(object sender, KeyPressEventArgs args)
        {
            var keyChar = args.KeyChar;
            var key = keyChar;
            int code = key;
            switch (code)
            {
                case 13:
                    OnSearchClick(null, null);
                    args.Handled = true;
                    break;
                case 21:
                    OnSearchClick(null, null);
                    args.Handled = true;
                    break;
            }
        }
        
        /// <summary>
        /// The right and advanced panels get the gradient in reverse order from the others.
        /// accentColor is set only when the OS version is not 5.1, so otherwise it keeps its
        /// earlier value.
        /// </summary>
        private void ApplyThemeColors()
        {
            Color first, second;
            var os = Environment.OSVersion;
            var version = os.Version;
            var major = version.Major;
            var minor = version.Minor;
            if (major != 5 | minor != 1)
            {
                first = XPPanel.XPPanel.ThemeColors.CaptionColor1();
                second = XPPanel.XPPanel.ThemeColors.CaptionColor2();
                accentColor = Color.FromArgb(255, 255, 173, 86);
            }
            else
            {
                first = XPPanel.XPPanel.ThemeColors.CaptionColor1();
                second = XPPanel.XPPanel.ThemeColors.CaptionColor2();
            }
            captionPanelLeft.Farbe1 = first;
            captionPanelLeft.Farbe2 = second;
            captionPanelMain.Farbe1 = first;
            captionPanelMain.Farbe2 = second;
            captionPanelRight.Farbe1 = second;
            captionPanelRight.Farbe2 = first;
            advancedPanel.Farbe1 = second;
            advancedPanel.Farbe2 = first;
            footerPanel.Farbe1 = first;
            footerPanel.Farbe2 = second;
            Refresh();
        }

        
        private void OnThemeChanged(object sender, EventArgs args)
        {
            ApplyThemeColors();
        }
        
        /// <summary>
        /// Hovering swaps the panel's background image for accentColor. RestoreHoverImage puts the
        /// stored bitmap back, and the caption pair below works the same way for the right caption
        /// panel.
        /// </summary>
        private void OnHoverPanelEnter(object sender, MouseEventArgs args)
        {
            advancedPanel.BackColor = accentColor;
            advancedPanel.BackgroundImage = null;
        }
        private void RestoreHoverImage(object sender, EventArgs args)
        {
            advancedPanel.BackgroundImage = (Image)advancedPanel.bm;
        }
        private void RestoreCaptionImage(object sender, EventArgs args)
        {
            captionPanelRight.BackgroundImage = (Image)captionPanelRight.bm;
        }
        private void OnCaptionPanelMouseEnter(object sender, MouseEventArgs args)
        {
            captionPanelRight.BackColor = accentColor;
            captionPanelRight.BackgroundImage = null;
        }
        
        /// <summary>
        /// Lays the search controls out again to match the IncludeArchivedMenu check state.
        /// </summary>
        private void OnTreeModeChanged(object sender, EventArgs args)
        {
            LayoutSearchControls(IncludeArchivedMenu.Checked);
        }
        
        /// <summary>
        /// Builds a query from the checked path tree and marks the query box Tag with "getfrompath
        /// " plus the path for OnSearchClick to see. Auto-save is on only during that call. Tag and
        /// flag must be set before the call and cleared after it.
        /// </summary>
        private void OnSearchFromPath(object sender, EventArgs args)
        {
            Cursor = Cursors.WaitCursor;
            currentPath.Clear();
            var path = ContactFilter.QueryBuilderQuery(ref currentPath);
            ContactFilter.QueryBuilderQueryTextBox.Tag = "getfrompath " + path;
            autoSaveEnabled = true;
            OnSearchClick(null, null);
            autoSaveEnabled = false;
            ContactFilter.QueryBuilderQueryTextBox.Tag = null;
            Cursor = Cursors.Default;
        }
        
        /// <summary>
        /// Turning isPreviewing off keeps OnNodeCheckChanged from reacting while every root and its
        /// subnodes are unchecked. It is set back to true at the end whatever its earlier value
        /// was.
        /// </summary>
        private void OnClearAllChecks(object sender, EventArgs args)
        {
            isPreviewing = false;
            Node node = null;
            for (int index = 0; index < ContactFilter.PathTree.Nodes.Count; index++)
            {
                node = ContactFilter.PathTree.Nodes[index];
                node.Checked = false;
                ContactFilter.CheckSubNodes(node, false);
            }
            isPreviewing = true;
        }
        /// <summary>
        /// Acts as a re-entry guard, because CheckSubNodes changes child checks, which raise this
        /// event again. The check passes down only while aboutCommand is checked.
        /// </summary>
        private void OnNodeCheckChanged(TreeControl sender, NodeEventArgs args)
        {
            if (!isPreviewing)
            {
                return;
            }
            isPreviewing = false;
            var isChecked = args.Node.Checked;
            if (aboutCommand.Checked)
            {
                ContactFilter.CheckSubNodes(args.Node, isChecked);
            }
            isPreviewing = true;
        }
        
        /// <summary>
        /// Turns check propagation to subnodes on or off for OnNodeCheckChanged.
        /// </summary>
        private void OnAutoCheckToggle(object sender, EventArgs args)
        {
            aboutCommand.Checked = !aboutCommand.Checked;
        }
        
        private void OnCollapseAllClick(object sender, EventArgs args)
        {
            ContactFilter.PathTree.CollapseAll();
        }
        
        private void OnExpandAllClick(object sender, EventArgs args)
        {
            ContactFilter.PathTree.ExpandAll();
        }

        /// <summary>
        /// The server index comes from a MenuCommand's int Tag, or from a MenuItem's Index if that
        /// cast throws. A server that is not logged in is auto-logged-in first. If that fails, the
        /// selection is restored and nothing changes. If it succeeds, its search results are loaded
        /// into its PendingItems slot and marked loaded.
        /// </summary>
        private void OnServerSelected(object sender, EventArgs args)
        {
            Cursor = Cursors.WaitCursor;
            int serverIndex;
            try
            {
                var command = (MenuCommand)sender;
                serverIndex = (int)command.Tag;
            }
            catch
            {
                var item = (MenuItem)sender;
                serverIndex = item.Index;
            }
            var savedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(serverIndex);
            if (!AppState.Connection.IsServerLoginOK())
            {
                var loggedIn = AppState.Connection.ServerAutoLogin();
                if (!loggedIn)
                {
                    AppState.Connection.SetSelectedIndex(savedIndex);
                    Cursor = Cursors.Default;
                    return;
                }
                _ = (ArrayList)AppState.PendingItems[serverIndex];
                var results = SearchResultLoader.LoadSearchResults(serverIndex, resources);
                AppState.PendingItems[serverIndex] = results;
                AppState.Connection.TheServer[serverIndex].bResultsLoaded = true;
            }
            AppState.Connection.SetSelectedIndex(savedIndex);
            // Single-database mode. The previously selected server's controls and menu checks are
            // switched off, and the new server is selected and tested. If it is down, every change
            // is reverted. Otherwise its menu check is flipped, so picking the already selected
            // server unchecks and then checks it again.
            if (DatabaseFilter.SingleDbModeCheckBox.Checked)
            {
                var previousIndex = AppState.Connection.GetSelectedIndex();
                DatabaseFilter.DatabaseCheckBoxes[previousIndex].Enabled = false;
                DatabaseFilter.DatabaseLabels[previousIndex].Enabled = false;
                serverMenuCommands[AppState.Connection.GetSelectedIndex()].Checked = false;
                serverMenuItems[AppState.Connection.GetSelectedIndex()].Checked = false;
                AppState.Connection.SetSelectedIndex(serverIndex);
                DatabaseFilter.DatabaseCheckBoxes[serverIndex].Enabled = true;
                DatabaseFilter.DatabaseLabels[serverIndex].Enabled = true;

                var alive = AppState.Connection.ServerIsAliveTest();
                if (!alive)
                {
                    MessageBox.Show(resources.GetString("frmSearchDlg.ServerDown"));
                    serverMenuCommands[AppState.Connection.GetSelectedIndex()].Checked = false;
                    serverMenuItems[AppState.Connection.GetSelectedIndex()].Checked = false;
                    AppState.Connection.SetSelectedIndex(previousIndex);
                    DatabaseFilter.DatabaseCheckBoxes[serverIndex].Enabled = false;
                    DatabaseFilter.DatabaseLabels[serverIndex].Enabled = false;
                    DatabaseFilter.DatabaseCheckBoxes[previousIndex].Enabled = true;
                    DatabaseFilter.DatabaseLabels[previousIndex].Enabled = true;
                    serverMenuCommands[AppState.Connection.GetSelectedIndex()].Checked = true;
                    serverMenuItems[AppState.Connection.GetSelectedIndex()].Checked = true;
                    Cursor = Cursors.Default;
                    return;
                }
                serverMenuCommands[serverIndex].Checked = !serverMenuCommands[serverIndex].Checked;
                serverMenuItems[serverIndex].Checked = !serverMenuItems[serverIndex].Checked;
                displayCountLabel.Text = "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0";
                footerLabel.Text = "";
                ApplyHitFilters();
                FileTypeFilter.ApplyVisibilityFilter();
                // The status panel shows the index name of the newly selected server.
                databaseStatusPanel.Text = resources.GetString("frmSearchDlgXP.Database") + AppState.Connection.GetIndexName(AppState.Connection.GetSelectedIndex());
            }
            else
            {
                // Multi-database mode. The server's menu check and filter controls are flipped
                // independently, and the selected server is not changed.
                serverMenuCommands[serverIndex].Checked = !serverMenuCommands[serverIndex].Checked;
                serverMenuItems[serverIndex].Checked = !serverMenuItems[serverIndex].Checked;
                DatabaseFilter.DatabaseCheckBoxes[serverIndex].Enabled = !DatabaseFilter.DatabaseCheckBoxes[serverIndex].Enabled;
                DatabaseFilter.DatabaseLabels[serverIndex].Enabled = !DatabaseFilter.DatabaseLabels[serverIndex].Enabled;
                displayCountLabel.Text = "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0";
                footerLabel.Text = "";
                ApplyHitFilters();
                FileTypeFilter.ApplyVisibilityFilter();
                databaseStatusPanel.Text = "Multi DB Mode";
            }
            // The path filter gets the updated commands, and its paths reload only while it is
            // visible.
            ContactFilter.ServerCommands = serverMenuCommands;
            if (ContactFilter.Visible)
            {
                ContactFilter.LoadPaths();
            }
            Cursor = Cursors.Default;
        }
        
        /// <summary>
        /// Tests every server. Live servers are enabled and shown. Down servers are disabled,
        /// unchecked and hidden from the context menu. The selection is restored before the
        /// database controls are rebuilt.
        /// </summary>
        private void RefreshServerStatus(object sender, EventArgs args)
        {
            Cursor = Cursors.WaitCursor;
            displayCountLabel.Text = "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0";
            footerLabel.Text = "";
            var savedIndex = AppState.Connection.GetSelectedIndex();
            for (int server = 0; server < AppState.Connection.CountServerConnections(); server++)
            {
                AppState.Connection.SetSelectedIndex(server);
                var alive = AppState.Connection.ServerIsAliveTest();
                if (alive)
                {
                    serverMenuCommands[server].Enabled = true;
                    serverMenuItems[server].Enabled = true;
                    serverMenuItems[server].Visible = true;
                }
                else
                {
                    serverMenuCommands[server].Enabled = false;
                    serverMenuCommands[server].Checked = false;
                    serverMenuItems[server].Enabled = false;
                    serverMenuItems[server].Visible = false;
                    serverMenuItems[server].Checked = false;
                }
            }
            AppState.Connection.SetSelectedIndex(savedIndex);
            DatabaseFilter.BuildDatabaseControls(false);
            Cursor = Cursors.Default;
        }
        
        /// <summary>
        /// Only when the dialog returns OK is the connection replaced with a new ServerConnection.
        /// The new one keeps the old connection's first server entry and bridge handle. The menus
        /// are then rebuilt and the liveness test is repeated over the new server list.
        /// </summary>
        private void OnConnectionSettings(object sender, EventArgs args)
        {
            Form settings = new BrameRia.RedDog.SearchDlg.ConnectionSettingsForm(resources);
            var result = settings.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The old connection's first server and bridge are read before AppState.Connection
                // is replaced.
                AppState.Connection.SetSelectedIndex(0);
                var firstServer = AppState.Connection.TheServer[0];
                DalbeLia.SearchServer.BridgeHandle bridge = AppState.Connection.GetTheBridge();
                AppState.Connection = new BrameRia.Connection.ServerConnection("", 0, 0, true);
                AppState.Connection.TheServer[0] = firstServer;
                Console.WriteLine(AppState.Connection.TheServer.Length);
                AppState.Connection.SetTheBridge(bridge);
                AppState.Connection.SetSelectedIndex(0);
                ContactFilter.ServerConn = AppState.Connection;
                databasesMenu.MenuCommands.Clear();
                contextMenu.MenuItems.Clear();
                // BuildServerMenu has to run before the liveness loop, because that loop indexes
                // serverMenuCommands and serverMenuItems.
                BuildServerMenu();
                // Keeps server 0's pending list, drops the others, and adds a fresh empty list for
                // each further server so there is again one entry per server.
                var items = (ArrayList)AppState.PendingItems[0];
                AppState.PendingItems.Clear();
                AppState.PendingItems.Add(items);
                for (int server = 1; server < AppState.Connection.CountServerConnections(); server++)
                {
                    items = new ArrayList();
                    AppState.PendingItems.Add(items);
                }
                for (int server = 0; server < AppState.Connection.CountServerConnections(); server++)
                {
                    AppState.Connection.SetSelectedIndex(server);
                    var alive = AppState.Connection.ServerIsAliveTest();
                    if (alive)
                    {
                        serverMenuCommands[server].Enabled = true;
                        serverMenuItems[server].Enabled = true;
                        serverMenuItems[server].Visible = true;
                    }
                    else
                    {
                        serverMenuCommands[server].Enabled = false;
                        serverMenuCommands[server].Checked = false;
                        serverMenuItems[server].Enabled = false;
                        serverMenuItems[server].Visible = false;
                        serverMenuItems[server].Checked = false;
                    }
                }
                AppState.Connection.SetSelectedIndex(0);
                DatabaseFilter.BuildDatabaseControls(false);
                ContactFilter.ServerCommands = serverMenuCommands;
                ContactFilter.LoadPaths();
            }
        }
	}
}
