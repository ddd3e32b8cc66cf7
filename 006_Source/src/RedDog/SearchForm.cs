/*
 * Builds the server menus and file-type filters of the main search window and runs its two kinds
 * of search. BuildServerMenu adds one menu command and one context-menu item per server
 * connection, selecting and probing each server in turn. LoadSearchTypes fills checkableItems with
 * file-type labels, and ApplyHitFilters matches the structure nodes held in AppState.PendingItems
 * against those labels to tick the types present. OnSearchClick builds an index query through
 * BuildQuery, runs it, then calls ReloadStructures so the filters reflect new document types.
 * RunSearch instead starts up to eight web-search workers on threads, joins them, merges hits per
 * domain in MergeTeasers and appends the web hits as a trailing PendingItems entry that
 * hasSavedResults marks, so later calls must remove that entry to keep server indexes aligned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using Microsoft.Win32;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Menus.Collections;
using Crownwood.DotNetMagic.Themes;

using BrameRia.RedDog.SearchDlg;
using System.Management;


namespace BrameRia.RedDog
{
	/// <summary>
	/// Hauptsuchfenster
	/// </summary>
	public partial class SearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Hilfsmethode zur Erstellung von Menüeinträgen, die auf die Verwendung von unterschiedlichen Servern hinweisen
		/// sofern die Lizenz mehrere Server zeitgleich zulässt
		/// </summary>
		private void BuildServerMenu()
		{
			// The server menus are built only when StartIndex is 4 or more; below that the method
			// returns and both menu arrays are left as they were.
			if (AppState.StartIndex >= 4)
			{
				// The command array has room for one command per server plus the trailing commands
				// that follow them, while the context menu gets only the per-server items.
				serverMenuCommands = new Crownwood.DotNetMagic.Menus.MenuCommand[AppState.Connection.CountServerConnections() + 3];
				serverMenuItems = new System.Windows.Forms.MenuItem[AppState.Connection.CountServerConnections()];

				// The loop below changes the selected connection so it can probe each server, so
				// the current choice is saved here and restored after the loop.
				int currentSelectedIndex = AppState.Connection.GetSelectedIndex();
				int i;
				bool isServerAlive;
				for (i = 0; i < AppState.Connection.CountServerConnections(); i++)
				{
					serverMenuCommands[i] = new Crownwood.DotNetMagic.Menus.MenuCommand();
					serverMenuCommands[i].Checked = false;
					serverMenuCommands[i].Description = "Menu";
					serverMenuCommands[i].Text = AppState.Connection.GetIndexName(i);
					// The server index is kept in Tag so the shared click handler can tell which
					// command was clicked.
					serverMenuCommands[i].Tag = i;
					serverMenuCommands[i].Click += new System.EventHandler(OnServerSelected);

					serverMenuItems[i] = new System.Windows.Forms.MenuItem();
					serverMenuItems[i].Checked = false;
					serverMenuItems[i].Text = AppState.Connection.GetIndexName(i);
					serverMenuItems[i].Click += new System.EventHandler(this.OnServerSelected);


					databasesMenu.MenuCommands.Add(serverMenuCommands[i]);
					this.contextMenu.MenuItems.Add(serverMenuItems[i]);


					// ServerIsAliveTest takes no argument and tests whatever connection is
					// selected, so each server is selected before it is probed.
					AppState.Connection.SetSelectedIndex(i);
					isServerAlive = AppState.Connection.ServerIsAliveTest(); 
					if (isServerAlive)
					{
						serverMenuCommands[i].Enabled = true;
						serverMenuItems[i].Enabled = true;
						serverMenuItems[i].Visible=true;
					}
					else
					{
						// An unreachable server stays listed in the databases menu but cannot be
						// clicked, and its context-menu item is hidden entirely.
						serverMenuCommands[i].Enabled = false;
						serverMenuItems[i].Enabled = false;
						serverMenuItems[i].Visible=false;
					}



				}

				// The trailing commands use the slots after the last server index; the Count + 1
				// slot is reassigned for each of the last three commands, but each has already
				// been added to databasesMenu, so all of them stay in the menu.
				serverMenuCommands[AppState.Connection.CountServerConnections()] = new Crownwood.DotNetMagic.Menus.MenuCommand();
				serverMenuCommands[AppState.Connection.CountServerConnections()].Description = "Menu";
				serverMenuCommands[AppState.Connection.CountServerConnections()].Text = "-";
				databasesMenu.MenuCommands.Add(serverMenuCommands[AppState.Connection.CountServerConnections()]);

				serverMenuCommands[AppState.Connection.CountServerConnections() + 1] = new Crownwood.DotNetMagic.Menus.MenuCommand();
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Description = "Menu";
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Text = resources.GetString("frmSearchDlgXP.dynMnuUpdateStatus");
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Click += new System.EventHandler(RefreshServerStatus);
				databasesMenu.MenuCommands.Add(serverMenuCommands[AppState.Connection.CountServerConnections() + 1]);

				serverMenuCommands[AppState.Connection.CountServerConnections() + 1] = new Crownwood.DotNetMagic.Menus.MenuCommand();
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Text = "-";
				databasesMenu.MenuCommands.Add(serverMenuCommands[AppState.Connection.CountServerConnections() + 1]);

				serverMenuCommands[AppState.Connection.CountServerConnections() + 1] = new Crownwood.DotNetMagic.Menus.MenuCommand();
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Description = "Menu";
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Text = resources.GetString("frmSearchDlgXP.mnuConnectionSettings");
				serverMenuCommands[AppState.Connection.CountServerConnections() + 1].Click += new System.EventHandler(this.OnConnectionSettings);
				databasesMenu.MenuCommands.Add(serverMenuCommands[AppState.Connection.CountServerConnections() + 1]);



				// The index saved before probing is selected again and marked as checked in both
				// menus; it must lie in 0..Count-1, otherwise the array accesses that follow
				// throw.
				AppState.Connection.SetSelectedIndex(currentSelectedIndex);
				int k = currentSelectedIndex;
				serverMenuCommands[k].Checked = true;
				serverMenuItems[k].Checked = true;
				databaseStatusPanel.Text = resources.GetString("frmSearchDlgXP.Database");
			}
			else return;
		}
		/// <summary>
		/// Erstellung eines Arrays von Boxen mit Dateitypen, die wählbar sind. Jede Box stellt eine boolsche Variable in Form
		/// einer Checkbox dar.In Abhängigkeit vom Wert der Variable ist der entsprechende Dateityp suchbar. Z.B. Word ist 
		/// suchbar. 
		/// </summary>
		private void LoadSearchTypes() 
		{
			// Each item's position argument equals its index in checkableItems (0 to 16), and
			// ApplyHitFilters relies on that when it stores the matching list position in
			// node.Index.
			CheckableItem currentOption;
			int count = 0;
			// Clearing first keeps repeated calls from duplicating the list.
			checkableItems.Clear();
			// The last constructor argument is true only for the localized All, Office family and
			// Other labels and for Outlook; all other entries pass false.
			currentOption = new CheckableItem(resources.GetString("frmSearchDlgXP.TypesAll"), false, true, count, true);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem(resources.GetString("frmSearchDlgXP.TypesOfficeFamily"), false, true, count, true);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Word", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Excel", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("PPT", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Access", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;		
			// Literal labels such as "Outlook" and "Pdf" are compared case-insensitively with
			// structure node names in ApplyHitFilters, so a label only gets ticked when a node of
			// the same name exists.
			currentOption = new CheckableItem("Outlook", false, true, count, true);
			checkableItems.Add(currentOption);
			count++;	
			currentOption = new CheckableItem("Mail", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Contact", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Note", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Task", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Appointment", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;

			currentOption = new CheckableItem(resources.GetString("frmSearchDlgXP.TypesOther"), false, true, count, true);
			checkableItems.Add(currentOption);
			count++;	
			currentOption = new CheckableItem("Pdf", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Xml", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Html", false, true, count, false);
			checkableItems.Add(currentOption);
			count++;
			currentOption = new CheckableItem("Text", false, true, count, false);
			checkableItems.Add(currentOption);
		}

		/// <summary>
		/// Diese Methode stellt eine Auswahlliste der Dateitypen her, die angezeigt werden
		/// sollen.
		/// </summary>

		public void ApplyHitFilters() 
		{
			ArrayList resultNodes = new ArrayList();

			CheckableItem item;
			int i;
			// All check marks are reset first so that only types found in the current node lists
			// end up ticked; each item is stored back so the change holds even when CheckableItem
			// is a value type.
			for (i = 0; i < checkableItems.Count; i++)
			{
				item = (CheckableItem) checkableItems[i];
				item.IsChecked = false;
				checkableItems[i] = item;
			}

			// IsStopRequested works as a one-time flag here: while it is false the structures are
			// loaded once and the flag is set, so later calls reuse AppState.PendingItems.
			if (!AppState.IsStopRequested) 
			{
				AppState.PendingItems.Clear();
				// Although the bound is Count - 3, the body acts only for i == 0, so only the
				// first menu command's structures are loaded here.
				for (i = 0; i < databasesMenu.MenuCommands.Count - 3; i++)
				{
					if (i < 1)
					{
						resultNodes = new ArrayList();
						// Zustand des Kommandos, selektiert/nichtselektiert prüfen
						// wenn selektiert dann alle Dateitypen zusammen sammeln
						if (databasesMenu.MenuCommands[i].Enabled)
						{
							// A server whose structure list comes back empty has its command
							// disabled and contributes no PendingItems entry.
							resultNodes = SearchResultLoader.LoadSearchResults(i, resources);
							if (resultNodes.Count == 0)
							{
								databasesMenu.MenuCommands[i].Enabled = false;
							}
						}
						if (databasesMenu.MenuCommands[i].Enabled)
						{
							AppState.PendingItems.Add(resultNodes);
						}
					}
				}
				AppState.IsStopRequested = true;
			}

			// While web results are stored, only the trailing PendingItems entry is matched and
			// the server lists are left untouched.
			if (hasSavedResults) 
			{
				int lastIndex = AppState.PendingItems.Count - 1;
				resultNodes = (ArrayList) AppState.PendingItems[lastIndex];

				for (int j = 0; j < resultNodes.Count; j++)
				{
					SearchResultLoader.ResultNode node = (SearchResultLoader.ResultNode) resultNodes[j];

					for (int y = 0; y < checkableItems.Count; y++)
					{
						item = (CheckableItem) checkableItems[y];
						string domain = item.Label;

						// node.Index is set to -1 on every mismatch and to y on the first match,
						// so after the inner loop it holds the matching label position or -1; for
						// example a node named "pdf" gets 13 and ticks the "Pdf" item.
						if (domain.ToLower() == node.Name.ToLower()) 
						{
							node.Index = y;
							resultNodes[j] = node;
							item.IsChecked = true;
							checkableItems[y] = item;
							break;
						}
						else
						{
							node.Index = -1;
							resultNodes[j] = node;
						}

					}
					AppState.PendingItems[lastIndex] = resultNodes;
				}
				return;
			}

			// With several servers each PendingItems entry is matched in turn; entry i1 is paired
			// with databasesMenu command i1, so the two must stay in the same order.
			if (AppState.StartIndex > 3)
			{
				for (int i1 = 0; i1 < AppState.PendingItems.Count; i1++)
				{
					resultNodes = (ArrayList) AppState.PendingItems[i1];

					for (int j = 0; j < resultNodes.Count; j++)
					{
						SearchResultLoader.ResultNode node = (SearchResultLoader.ResultNode) resultNodes[j];


						for (int y = 0; y < checkableItems.Count; y++)
						{
							item = (CheckableItem) checkableItems[y];
							string domain = item.Label;

							if (domain.ToLower() == node.Name.ToLower()) 
							{
								node.Index = y;
								resultNodes[j] = node;
								MenuCommand command = databasesMenu.MenuCommands[i1];
								// The StartIndex test is always true inside this branch, so a
								// matching node still gets its Index, but its type is ticked only
								// when that server's menu command is checked.
								if (AppState.StartIndex >= 3 && !command.Checked)
									break;
								item.IsChecked = true;
								checkableItems[y] = item;
								break;
							}
							else
							{
								node.Index = -1;
								resultNodes[j] = node;
							}

						}
					}
					AppState.PendingItems[i1] = resultNodes;
				}
				return;
			}

			// With a single server only the first PendingItems entry exists and every match ticks
			// its type.
			resultNodes = (ArrayList) AppState.PendingItems[0];

			for (int j = 0; j < resultNodes.Count; j++)
			{
				SearchResultLoader.ResultNode node = (SearchResultLoader.ResultNode) resultNodes[j];


				for (int y = 0; y < checkableItems.Count; y++)
				{
					item = (CheckableItem) checkableItems[y];
					string domain = item.Label;

					if (domain.ToLower() == node.Name.ToLower())
					{
						node.Index = y;
						resultNodes[j] = node;
						item.IsChecked = true;
						checkableItems[y] = item;
						break;
					}
					else
					{
						node.Index = -1;
						resultNodes[j] = node;
					}

				}
			}
			AppState.PendingItems[0] = resultNodes;
		}

		/// <summary>
		/// Liest die Strukturen jedes Servers neu: seit dem Start können Dokumentarten in den Index gekommen sein.
		/// </summary>
		private void ReloadStructures()
		{
			// Each entry is reloaded by its position, which serves as the server index passed to
			// the loader.
			for (int server = 0; server < AppState.PendingItems.Count; server++)
				AppState.PendingItems[server] = SearchResultLoader.LoadSearchResults(server, resources);
			// Filters are applied only after the reload so node indexes and check marks refer to
			// the fresh node lists.
			ApplyHitFilters();
			FileTypeFilter.ApplyVisibilityFilter();
		}

		#region Suchstart

		private void OnSearchClick(object sender, System.EventArgs e) 
		{
			// The three buttons are disabled for the whole search; this method does not enable
			// them again.
			primaryButton.Enabled = false;
			clearButton.Enabled = false;
			doneButton.Enabled = false;


			// When SortDescendingCommand is pushed, the click runs the web search in RunSearch
			// instead of the index query.
			if (SortDescendingCommand.Pushed)
			{
				RunSearch(null, null);
				return;
			}

			//Falls der vorhergehende Ergebnisdialog für die Suche im Internet verwendet wird,
			//muss die entsprechende Position entfernt werden. Ansonsten kommt es zu einer Verschiebung
			//und falschen Indizierung bei der Aktualisierung
			if (hasSavedResults) 
			{
				// After the trailing web list is removed, ApplyHitFilters recomputes check marks
				// from the server lists alone.
				AppState.PendingItems.RemoveAt(AppState.PendingItems.Count - 1);
				hasSavedResults = false;
				ApplyHitFilters();
			}

			hasSavedResults = false;
			this.Cursor = Cursors.WaitCursor;


			string query = "";
			string builderQuery = "";
			query = BuildQuery(out builderQuery);
			string term = ScopeComboBox.Text;

			// The loop runs only while a double space is found at index 2 or later; for example
			// "ab  c" finds it at 2 and becomes "ab c", and Trim then removes outer spaces.
			while (term.IndexOf("  ",0) > 1)
			{
				term = term.Replace("  ", " ");
			}
			term = term.Trim();
			term = ConvertWildcards(term);

			// The term goes into the recent-request history before the query runs, whether or not
			// the query later succeeds.
			searchEngine.Statements.AddRecent(term);
			searchEngine.Statements.LastRequest = term;

			currentQuery = query;

			// BuildQuery returns "" on every early exit (no file types, cancelled preparation,
			// empty input), so this length test keeps those cases from reaching ExecuteQuery.
			if (query.Length > 3)
			{
				// On success the structures are reloaded so document types added to the index
				// since startup show up in the filters before the results are displayed.
				bool found = ExecuteQuery(query, builderQuery);
				if (found) 
				{
					ReloadStructures();
					ShowResults();
					UpdateResultCount();
				}
			}

			// The combo box is rebuilt from the history list, taking the first RequestCount
			// entries.
			ScopeComboBox.Items.Clear();
			ArrayList statements = new ArrayList();
			statements = searchEngine.Statements.Requests;

			for (int i3 = 0; i3 < searchEngine.Statements.RequestCount; i3++) 
			{
				ScopeComboBox.Items.Add(statements[i3].ToString());
			}

			this.Cursor = Cursors.Default;
			this.Refresh();
			// SelectAll followed by a zero-length selection at the end leaves the caret after the
			// text with nothing selected.
			ScopeComboBox.SelectAll();
			ScopeComboBox.Select(ScopeComboBox.Text.Length, 0);
			ScopeComboBox.Focus();
		}

		// Durchfuehrung der Suche
		private void RunSearch(object sender, System.EventArgs e) 
		{
			// A term shorter than three characters is rejected with a notice before any worker
			// starts.
			if( ScopeComboBox.Text.Length < 3)
			{
				System.Windows.Forms.MessageBox.Show(resources.GetString("frmSearchDlgXP.NoSearchTerm"), resources.GetString("frmSearchDlgXP.Notice"));
				return;
			}

			if (hasSavedResults && !AdvancedFilter.OpenResultsInBrowserCheckBox.Checked)
			{
				AppState.PendingItems.RemoveAt(AppState.PendingItems.Count - 1);
				hasSavedResults = false;
			}

			currentQuery2 = "";
			// Workers receive the term lower-cased and passed through UrlEscaper.EscapeUrl.
			string term = ScopeComboBox.Text.ToLower();

			term = UrlEscaper.EscapeUrl(term);

			// Alle Arrays löschen

			bookmarks.Clear();
			// Result collections from the previous run are emptied; MergeTeasers, ApplyHitFilters
			// and ShowResults later read AllResults, ResultLookup and ScannedPaths.
			pendingHits.Clear();
			AllResults.Clear();
			ResultLookup.Clear();
			hitIndexes.Clear();
			ScannedPaths.Clear();
			ErrorMessages.Clear();
			ResultCounter = 0;


			// Twenty slots are allocated, but only slots 1 to 8 are used, one fixed slot per
			// search option.
			Thread[] rsSearchThread = new System.Threading.Thread[20];
			bool[] success = new bool[20];

			this.Cursor = Cursors.WaitCursor; 
			
			//Operanten der Suchanfrage setzen. AND und Or werden verstanden.
			string operant = "";
			// UseRegexMenu decides the operator for every worker: "and" when it is checked, "or"
			// otherwise.
			if(UseRegexMenu.Checked)
				operant = "and";
			else
				operant = "or";
			bool anyResults = false;
			int oldPointInTime;
			try 
			{
				// Text that is not an integer, such as "" or "abc", makes the conversion throw, so
				// 100 is used and written back to the box.
				oldPointInTime = System.Convert.ToInt32(AdvancedFilter.WebResultsTextBox.Text);
			}
			catch(Exception)
			{
				oldPointInTime = 100;
				AdvancedFilter.WebResultsTextBox.Text = "100";
			}

			SearchWorker2 microsoftCom = null;
			if (AdvancedFilter.MicrosoftComCheckBox.Checked)
			{
				// Each worker gets its region code, the browser flag, the number read above, the
				// escaped term, the operator, its own checkbox and the error-display flag; every
				// thread is started before any is joined, so the enabled workers run concurrently.
				microsoftCom = new SearchWorker2("COM", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.MicrosoftComCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[1] = new System.Threading.Thread(new System.Threading.ThreadStart(microsoftCom.Search));
				rsSearchThread[1].Name = "Google Thread " ;
				rsSearchThread[1].Start();
			}

			SearchWorker2 microsoftDe = null;
			if (AdvancedFilter.MicrosoftDeCheckBox.Checked)
			{
				microsoftDe = new SearchWorker2("DE", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.MicrosoftDeCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[2] = new System.Threading.Thread(new System.Threading.ThreadStart(microsoftDe.Search));
				rsSearchThread[2].Name = "Google Thread " ;
				rsSearchThread[2].Start();
			}

			WebSearch googleCom = null;
			if (AdvancedFilter.GoogleComCheckBox.Checked)
			{
				googleCom = new WebSearch("COM", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.GoogleComCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[3] = new System.Threading.Thread(new System.Threading.ThreadStart(googleCom.Search));
				rsSearchThread[3].Name = "Google Thread " ;
				rsSearchThread[3].Start();
			}

			WebSearch googleDe = null;
			if (AdvancedFilter.GoogleDeCheckBox.Checked)
			{
				googleDe = new WebSearch("DE", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.GoogleDeCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[4] = new System.Threading.Thread(new System.Threading.ThreadStart(googleDe.Search));
				rsSearchThread[4].Name = "Google Thread " ;
				rsSearchThread[4].Start();
			}

			SearchJob msnCom = null;
			if (AdvancedFilter.MsnComCheckBox.Checked)
			{
				msnCom = new SearchJob("COM", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.MsnComCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[5] = new System.Threading.Thread(new System.Threading.ThreadStart(msnCom.Execute));
				rsSearchThread[5].Name = "Google Thread " ;
				rsSearchThread[5].Start();
			}

			SearchJob msnDe = null;
			if (AdvancedFilter.MsnDeCheckBox.Checked)
			{
				msnDe = new SearchJob("DE", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.MsnDeCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[6] = new System.Threading.Thread(new System.Threading.ThreadStart(msnDe.Execute));
				rsSearchThread[6].Name = "Google Thread " ;
				rsSearchThread[6].Start();
			}

			SearchWorker yahooCom = null;
			if (AdvancedFilter.YahooComCheckBox.Checked)
			{
				yahooCom = new SearchWorker("COM", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.YahooComCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[7] = new System.Threading.Thread(new System.Threading.ThreadStart(yahooCom.RunSearch));
				rsSearchThread[7].Name = "Google Thread " ;
				rsSearchThread[7].Start();
			}

			SearchEngineRunner yahooDe = null;
			if (AdvancedFilter.YahooDeCheckBox.Checked)
			{
				yahooDe = new SearchEngineRunner("DE", AdvancedFilter.OpenResultsInBrowserCheckBox.Checked, oldPointInTime, term, operant, AdvancedFilter.YahooDeCheckBox, AdvancedFilter.ShowErrorCheckBox.Checked);
				rsSearchThread[8] = new System.Threading.Thread(new System.Threading.ThreadStart(yahooDe.Search));
				rsSearchThread[8].Name = "Google Thread " ;
				rsSearchThread[8].Start();
			}

			///////////////////////////////////////////////////////////////
			if (AdvancedFilter.MicrosoftComCheckBox.Checked)
			{
				// Join blocks the UI thread until that worker ends; each join is guarded by the
				// same checkbox as its start, so that checkbox must not change in between or the
				// slot is null or left unjoined.
				rsSearchThread[1].Join();
				success[1] = microsoftCom.HasResults;
				if (success[1])
					anyResults = true;
			}
			if (AdvancedFilter.MicrosoftDeCheckBox.Checked)
			{
				rsSearchThread[2].Join();
				success[2] = microsoftDe.HasResults;
				if (success[2])
					anyResults = true;
			}
			///////////////////////////////////////////////////////////////
			if (AdvancedFilter.GoogleComCheckBox.Checked)
			{
				rsSearchThread[3].Join();
				// The worker types report success through different properties (HasResults,
				// HasMoreResults, Completed); any one reporting true sets anyResults.
				success[3] = googleCom.HasMoreResults;
				if (success[3])
					anyResults = true;
			}
			if (AdvancedFilter.GoogleDeCheckBox.Checked)
			{
				rsSearchThread[4].Join();
				success[4] = googleDe.HasMoreResults;
				if (success[4])
					anyResults = true;
			}
			///////////////////////////////////////////////////////////////
			if (AdvancedFilter.MsnComCheckBox.Checked)
			{
				rsSearchThread[5].Join();
				success[5] = msnCom.Completed;
				if (success[5])
					anyResults = true;
			}
			if (AdvancedFilter.MsnDeCheckBox.Checked)
			{
				rsSearchThread[6].Join();
				success[6] = msnDe.Completed;
				if (success[6])
					anyResults = true;
			}
			/////////////////////////////////////////////////////////////////
			if (AdvancedFilter.YahooComCheckBox.Checked)
			{
				rsSearchThread[7].Join();
				success[7] = yahooCom.HasMoreResults;
				if (success[7])
					anyResults = true;
			}
			if (AdvancedFilter.YahooDeCheckBox.Checked)
			{
				rsSearchThread[8].Join();
				success[8] = yahooDe.HasMoreResults;
				if (success[8])
					anyResults = true;
			}


			///////////////////////////////////////////////////////////////
			if (anyResults) 
			{
				// ScannedPaths becomes the trailing PendingItems entry and hasSavedResults is set,
				// so ApplyHitFilters matches only that entry; MergeTeasers runs before the
				// filters, so hitCount counts hits after merging per domain.
				AppState.PendingItems.Add(ScannedPaths); 
				hasSavedResults = true;
				MergeTeasers();
				ApplyHitFilters();
				FileTypeFilter.ApplyVisibilityFilter();
				hitCount = ResultLookup.Count;
				ShowResults();
				UpdateResultCount();
			}
			this.Cursor = Cursors.Default;
		}
		#endregion

		/// <summary>
		/// Es werden Teaser zusammengeführt
		/// </summary>
		private void MergeTeasers() 
		{			
			// AllResults holds "a:b:c" strings whose first part must be an integer, and
			// ResultLookup holds the matching records at the same index positions; both lists are
			// kept in step while duplicates are removed.
			string resultEntry = "";
			int resultId = -1;
			long tag = -1; 
			SortedList sortedResults = new SortedList();
			SortedList seenDomains = new SortedList();
			string domain = "";

			int domainIndex = -1;

			int i = 0;
			while (i < AllResults.Count) 
			{
				try
				{
					resultEntry = (string) AllResults[i];
					AttachmentRecord currentResult = (AttachmentRecord) ResultLookup.GetByIndex(i);
					string[] parts = resultEntry.Split(':');
					// The parsed id is not used further, but an entry whose first part is not
					// numeric throws here and is skipped by the catch without its domain being
					// recorded.
					resultId = System.Convert.ToInt32(parts[0]);
				
					// Hits are grouped by the lower-cased Comment of the record; seenDomains maps
					// each domain to the position of its first hit.
					domain = currentResult.Comment.ToLower();

					domainIndex = seenDomains.IndexOfKey(domain);

					if (domainIndex > -1) 
					{
						int pos = (int) seenDomains.GetByIndex(domainIndex);
						AttachmentRecord firstResult = (AttachmentRecord) ResultLookup.GetByIndex(pos);

						// Each merged duplicate adds 10000 to the first hit's timestamp; a domain
						// with three hits moves its first hit up by 20000 in the descending sort
						// below.
						firstResult.Timestamp = firstResult.Timestamp + 10000;
						char separator = '\u001B';
						// Senders are joined with the ESC character (U+001B) as separator.
						firstResult.Sender = firstResult.Sender + separator + currentResult.Sender;

						string firstTeaser = XmlText.ExtractXmlElement("Teaser", firstResult.Document.InnerXml);
						string currentTeaser = XmlText.ExtractXmlElement("Teaser", currentResult.Document.InnerXml);

						string mergedTeaser = firstTeaser;
						mergedTeaser = mergedTeaser 
							+ "\n"
							+ "   " 
							+ "\n"
							+ currentResult.Sender 
							+ ":" 
							+ "\n"
							+ @"-----------------------"
							+"\n"
							+"  "
							+"\n";

						mergedTeaser += currentTeaser;

						firstResult.Subject = mergedTeaser;

						XmlDocument teaserDocument = new XmlDocument();
						// The merged teaser must be well-formed XML; if the assignment throws, the
						// catch advances i and the duplicate stays in both lists.
						teaserDocument.InnerXml = "<Teaser>" + mergedTeaser + "</Teaser>";

						firstResult.Document = teaserDocument;
						ResultLookup.SetByIndex(pos, firstResult);

						seenDomains.SetByIndex(domainIndex, pos);

						// The duplicate is removed from both lists and i is not advanced, because
						// the next entry shifts into position i; positions stored in seenDomains
						// stay valid since removals only happen after them.
						AllResults.RemoveAt(i); 

						ResultLookup.RemoveAt(i);
					}
					else 
					{
						seenDomains.Add(domain, i); 
						i++;
					}
					
				}
				catch (Exception ex) 
				{
					// Any failure on an entry is written to the console and that entry is kept as
					// it is.
					System.Console.WriteLine("raus:" + ex.Message);
					i++;
					continue;
				}
			}

			//Sortierung nach dem Zeitstempel; zusammengeführte Treffer pro Domäne kommen dabei an die erste Stelle
			for (int index = 0; index < ResultLookup.Count; index++) 
			{
				AttachmentRecord record = (AttachmentRecord) ResultLookup.GetByIndex(index);

				tag = record.Timestamp;

				// Records with equal timestamps get the next free key; two records at 500 are
				// stored under 500 and 501, while their Timestamp values stay unchanged.
				while (sortedResults.IndexOfKey(tag) > -1)
				{
					tag++;
				}

				sortedResults.Add(tag, record);
			}

			int z = -1;
			AllResults.Clear();
			ResultLookup.Clear();

			// The sorted list is walked from the highest key down, so both lists are rebuilt in
			// descending timestamp order.
			for (int index = sortedResults.Count - 1; index > -1; index--) 
			{
				AttachmentRecord record = (AttachmentRecord) sortedResults.GetByIndex(index);

				z = record.WindowHandle; 

				// Rebuilt entries have the form "WindowHandle:StructureId:Timestamp", which keeps
				// an integer first part.
				AllResults.Add(z.ToString() 
					+ ":" 
					+ record.StructureId.ToString()
					+ ":"
					+ record.Timestamp
					);
				// ResultLookup keys become 0..n-1 in the new order, so key and index coincide
				// again.
				ResultLookup.Add(sortedResults.Count - 1 - index, record);
			}

			sortedResults.Clear();
			return;
		}

		
		/// <summary>
		/// Übergibt die Suchsanfrage an den Suchserver
		/// falls keine spezielle Suchsyntax verwendet wird.
		/// </summary>
		private string BuildQuery(out string builderQuery) 
		{
			string query = "";
			builderQuery = "";
			
			// Wurde der Query Builder verwendet, dann existiert der Query schon
			if (ContactFilter.QueryBuilderMethodRadioButton.Checked) 
			{
				// currentPath is cleared before the builder fills it by reference, so no path from
				// an earlier query remains.
				currentPath.Clear();
				builderQuery = ContactFilter.QueryBuilderQuery(ref currentPath);
			}
			// Keine Eingabe im Query Builder, also aus der Eingabebox wird ein Query erstellt
			if (!autoSaveEnabled) 
			{
				//Falls keine Dateitypen ausgewählt sind
				if (FileTypeFilter.CheckedCount < 1)
					ReloadStructures();
				// Structures are reloaded once, which can tick types that were missing; if none
				// are ticked after that, the start assistant is shown modally and "" is returned
				// so the caller skips the query.
				if (FileTypeFilter.CheckedCount < 1)
				{
					Form assistant = new BrameRia.RedDog.StartAssistent.StartAssistantForm(resources,  lastQuery);
					assistant.ShowDialog();
					return "";
				} 

				// Cleaned text is written back to the combo box so the user sees what will be
				// searched.
				ScopeComboBox.Text = CleanInput(ScopeComboBox.Text);
				query = ScopeComboBox.Text;
				bool cancelled = false;
				query = PrepareQuery(query, out cancelled);

				if (cancelled) 
				{
					this.Cursor = Cursors.Default;
					return "";
				}

				ScopeComboBox.Text = query;

				// Each non-empty e-mail field is cleaned, split on single spaces, and every
				// non-empty token is appended with its field name; for example To "a b" adds "
				// To=a To=b".
				if(EmailFilter.emailFieldsCheckBox.Checked == true)
				{
					query = query + " ";

					//Es wird in Abhängigkeit, in welchen E-Mail-Feldern gesucht wurde,  korrekt formatiert
					//Die Daten, die im E-Mail-Dialog eingegeben wurden sind durch TetxBox-Felder repräsentiert.
					//Die innerhalb der TextBox-Felder eingegebenen Terme müssen mit den jeweiligen Feld- und Wertzuweisungen 
					//kombiniert werden. Dieses Combination wird jetzt vorgenommen.

					if(EmailFilter.emailSenderNameTextBox.Text.Length > 0)
					{
						EmailFilter.emailSenderNameTextBox.Text = CleanInput(EmailFilter.emailSenderNameTextBox.Text);
						string[] sn_tokens = EmailFilter.emailSenderNameTextBox.Text.Split(' ');

						for(int i = 0; i< sn_tokens.Length; i++)
						{
							if(sn_tokens[i].Length > 0)
							{
								query = query + " " + "SenderName=" + sn_tokens[i];
							}
						}
					
					}

					//TextBox-Feldinhalt 'an' wird bearbeitet
					if(EmailFilter.emailToTextBox.Text.Length > 0)
					{
						EmailFilter.emailToTextBox.Text = CleanInput(EmailFilter.emailToTextBox.Text);
						string[] to_tokens = EmailFilter.emailToTextBox.Text.Split(' ');

						for(int i = 0; i< to_tokens.Length; i++)
						{
							if(to_tokens[i].Length > 0)
							{
								query = query + " " + "To=" + to_tokens[i];
							}
						}
					
					}

					//TextBox-Feldinhalt 'Cc' wird bearbeitet
					if(EmailFilter.emailCCTextBox.Text.Length > 0)
					{
						EmailFilter.emailCCTextBox.Text = CleanInput(EmailFilter.emailCCTextBox.Text);
						string[] cc_tokens = EmailFilter.emailCCTextBox.Text.Split(' ');

						for(int i = 0; i< cc_tokens.Length; i++)
						{
							if(cc_tokens[i].Length > 0)
							{
								query = query + " " + "CC=" + cc_tokens[i];
							}
						}
					
					}

					//TextBox-Feldinhalt 'Betreff' wird bearbeitet
					if(EmailFilter.emailSubjectTextBox.Text.Length > 0)
					{
						EmailFilter.emailSubjectTextBox.Text = CleanInput(EmailFilter.emailSubjectTextBox.Text);
						string[] ct_tokens = EmailFilter.emailSubjectTextBox.Text.Split(' ');

						for(int i = 0; i< ct_tokens.Length; i++)
						{
							if(ct_tokens[i].Length > 0)
							{
								query = query + " " + "Subject=" + ct_tokens[i];
							}
						}
					
					}


					//TextBox-Feldinhalt 'Nachricht' wird bearbeitet
					if(EmailFilter.emailMessageTextBox.Text.Length > 0)
					{
						EmailFilter.emailMessageTextBox.Text = CleanInput(EmailFilter.emailMessageTextBox.Text);
						string[] mt_tokens = EmailFilter.emailMessageTextBox.Text.Split(' ');

						for(int i = 0; i< mt_tokens.Length; i++)
						{
							if(mt_tokens[i].Length > 0)
							{
								query = query + " " + "Body=" + mt_tokens[i];
							}
						}
					
					}
					
				}

				// The same collapse rule as in OnSearchClick applies: only double spaces at index
				// 2 or later are found, and Trim removes spaces at the ends.
				while ( query.IndexOf("  ", 0) > 1)
				{
					query = query.Replace("  ", " ");
				}

				query = query.Trim();
				query = ConvertWildcards(query);

				// Wenn immer noch kein Query, dann zurück ... es wurde nichts eingegeben
				if (query.Length < 1) 
				{
					// With nothing to search, the result lists and file-type counts are emptied
					// and shown as zero before the notice appears.
					BuildDateResultNodes();
					pendingHits.Clear();
					AllResults.Clear();
					ResultLookup.Clear();
					FileTypeFilter.ClearFileTypeCounts();
					UpdateResultCount();

					this.Cursor = Cursors.Default;
					this.Refresh();
					MessageBox.Show(resources.GetString("frmSearchDlgXP.NoSearchTerm"), resources.GetString("frmSearchDlgXP.Notice"));
					return "";
				}

				// Sonst den Query dementsprechend bilden, je nach UND bzw. ODER
				if (matchMode == DisplayMode.Default)
					query = query.Replace(" "," and ");
				else if  (matchMode == DisplayMode.Extended) 
				{
					// Every remaining space becomes an operator: Extended gives "or", every other
					// mode gives "and"; for example "foo To=bar" in Default mode becomes "foo and
					// To=bar".
					query = query.Replace(" "," or ");
				}
				else
					query = query.Replace(" "," and ");

				// Custom mode prefixes "rankselect rootparent where", every other mode "select
				// rootparent where", giving for instance "select rootparent where foo and To=bar".
				if (matchMode == DisplayMode.Custom) 
				{
					query = "rankselect rootparent where " + query;
				}
				else
				{
					query = "select rootparent where " + query;
				}
			}
			// Wurde der Query Builder verwendet, liegt der Query schon vor ...
			else
			{
				
				// When autoSaveEnabled is true, the query is taken from the builder text box's
				// Tag, and builderQuery keeps the value set above, or "" when the builder radio
				// button is not checked.
				query = (string)ContactFilter.QueryBuilderQueryTextBox.Tag;
			}

			return query;
		}
	}
}
