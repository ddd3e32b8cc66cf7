/*
 * Handles per-hit actions on SearchForm's result tree. It fetches a hit's teaser from the server
 * into an AttachmentRecord, keeps the file-type and importance counters, reacts to filter changes,
 * and moves the selected hit between priority states 1, 0 and -1. A record is reached from a tree
 * node through node.Tag, hitIndexes and ResultLookup, and its file type comes from the ResultNode
 * stored in AppState.PendingItems under ParentIndex and StructureId. The counters are kept as
 * numbers in the Text of FileTypeFilter nodes and ImportanceFilter check boxes, so every change
 * parses that text, adjusts it and writes it back.
 */
using System;
using System.Text;
using System.Xml;

using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using System.Management;

using BrameRia.RedDog.PrioList;


namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sends a fetchteaser command for the record's WindowHandle to the connection selected by
		/// ParentIndex, then fills the record from the XML reply. It returns the same record
		/// instance in every case; IsValid tells the caller whether the reply parsed.
		/// </summary>
		private AttachmentRecord FetchTeaser(AttachmentRecord record)
		{
			int parentIndex = record.ParentIndex;
			// The connection is shared, so the selected index, the error flag and the parameter
			// list are reset before each request; otherwise an earlier call's state could leak
			// into this one.
			AppState.Connection.SetSelectedIndex(parentIndex);
			string command = "fetchteaser " + record.WindowHandle.ToString() + " with *";
			string fileName = "";
			AppState.Connection.ResetServerError();
			AppState.Connection.ResetServerParameter();
			AppState.Connection.AddServerParameter("cmd", command);
			AppState.Connection.AddServerParameter("_g10_showProperty", "true");
			// HttpAutoRequest sends the call built from the parameters added just above, so those
			// parameters must be in place before this line runs.
			string response = AppState.Connection.HttpAutoRequest(AppState.Connection.GetServerCall());
			if (AppState.Connection.IsServerError())
			{
				// On a server error, only IsValid changes and the rest of the record keeps its old
				// values.
				record.IsValid = false;
				MessageBox.Show(resources.GetString("frmSearchDlg.FetchError"));
			}
			else
			{
				XmlDocument document = new XmlDocument();
				// With a null XmlResolver, LoadXml does not fetch external DTDs or entities named
				// in the reply.
				document.XmlResolver = null;
				try
				{
					// IsValid becomes true only when the reply loads as well-formed XML.
					document.LoadXml(response);
					record.Document = document;
					record.IsValid = true;
				}
				catch (Exception ex)
				{
					AppState.WriteLog(base.Name + " " + ex.Message);
					// A reply that is not well-formed XML is wrapped as CDATA inside the
					// documentName prefix and closing tags. Each "]]>" is split across two CDATA
					// sections so it cannot end the section early: "a]]>b" becomes
					// "a]]]]><![CDATA[>b", which still reads back as "a]]>b".
					document.LoadXml(documentName + "<![CDATA[" + response.Replace("]]>", "]]]]><![CDATA[>") + "]]></TheText></Text></_g10_body></root>");
					record.Document = document;
					record.IsValid = false;
				}
				// These fields are read from the raw reply text, not from the parsed document, so
				// they are filled even when the fallback wrapping above was used.
				fileName = XmlText.ExtractXmlElement("FileName", response);
				record.Name = fileName;
				// The location falls back in order from FileUNC to MailUNC to URL, taking the
				// first one that is not empty.
				string location = XmlText.ExtractXmlElement("FileUNC", response);
				if (location.Length < 1)
					location = XmlText.ExtractXmlElement("MailUNC", response);
				if (location.Length < 1)
					location = XmlText.ExtractXmlElement("URL", response);
				// The LastWrite element is stored in Url, while the chosen location, after
				// unescaping, goes into Comment.
				record.Url = XmlText.ExtractXmlElement("LastWrite", response);
				record.Comment = XmlText.UnescapeXml(location);
				record.Location = AppState.Connection.GetServerName();
				record.Sender = AppState.Connection.GetServerDatabase();
				// FindOwner sets Count, which is the priority state used across this file: greater
				// than 0 means high, 0 means normal and below 0 means low, as UpdateCounts sorts
				// it.
				record.Count = AppState.PriorityList.FindOwner(record.Location, record.Sender, record.WindowHandle, record.Comment, hasSavedResults);
				record.Description = response;
				return record;
			}
			// This is reached only on the server-error path, returning the record with IsValid
			// false.
			return record;
		}

		/// <summary>
		/// Adds one to the file-type counter and one to the importance counter for a record. For
		/// example, a type node showing "4" becomes "5". Convert.ToInt32 throws if a counter's text
		/// is not numeric.
		/// </summary>
		private void UpdateCounts(AttachmentRecord record)
		{
			System.Collections.ArrayList resultNodes = (System.Collections.ArrayList)AppState.PendingItems[record.ParentIndex];
			int structureId = record.StructureId;
			SearchResultLoader.ResultNode resultNode = (SearchResultLoader.ResultNode)resultNodes[structureId];
			int typeIndex = resultNode.Index;
			// The type's tree node is found through the ResultNode's Index, taken from the
			// record's entry in PendingItems.
			int typeCount = System.Convert.ToInt32(FileTypeFilter.TreeNodes[typeIndex].Text) + 1;
			FileTypeFilter.TreeNodes[typeIndex].Text = typeCount.ToString();
			// The three checks cover every integer Count, so exactly one importance counter goes
			// up.
			if (record.Count > 0)
			{
				int highCount = System.Convert.ToInt32(ImportanceFilter.highCheckBox.Text) + 1;
				ImportanceFilter.highCheckBox.Text = highCount.ToString();
			}
			if (record.Count == 0)
			{
				int normalCount = System.Convert.ToInt32(ImportanceFilter.normalCheckBox.Text) + 1;
				ImportanceFilter.normalCheckBox.Text = normalCount.ToString();
			}
			if (record.Count < 0)
			{
				int lowCount = System.Convert.ToInt32(ImportanceFilter.lowCheckBox.Text) + 1;
				ImportanceFilter.lowCheckBox.Text = lowCount.ToString();
			}
		}

		/// <summary>
		/// Handles a check change in the file-type tree. A node with Tag above 0 is a single type
		/// or a category, Tag 0 is the root, and a negative Tag skips straight to recomputing the
		/// button. isPrinting guards against re-entry: setting Checked in code raises this same
		/// handler again, and the guard makes those nested calls return at once.
		/// </summary>
		void OnCheckChanged(object sender, EventArgs args)
		{
			if (isPrinting)
				return;
			base.Cursor = Cursors.WaitCursor;
			CheckableItem item;
			Node node = (Node)sender;
			int tag = (int)node.Tag;
			if (tag > 0)
			{
				item = (CheckableItem)checkableItems[tag];
				// A single item flips its visibility. The item is written back into checkableItems
				// so the change is stored even if CheckableItem is a value type copied out by the
				// cast.
				if (!item.IsCategory)
				{
					item.IsVisible = !item.IsVisible;
					checkableItems[tag] = item;
				}
				else
				{
					// A category pushes its own checked state onto each direct child, both in
					// checkableItems and in the children's check marks.
					isPrinting = true;
					bool isChecked = node.Checked;
					for (int child = 0; child < node.Nodes.Count; child++)
					{
						int childTag = (int)node.Nodes[child].Tag;
						item = (CheckableItem)checkableItems[childTag];
						item.IsVisible = isChecked;
						checkableItems[childTag] = item;
						node.Nodes[child].Checked = item.IsVisible;
					}
					isPrinting = false;
				}
			}
			// The root cascades two levels, to each group and to each leaf under a group.
			if (tag == 0)
			{
				isPrinting = true;
				bool isChecked = node.Checked;
				for (int child = 0; child < node.Nodes.Count; child++)
				{
					int childTag = (int)node.Nodes[child].Tag;
					item = (CheckableItem)checkableItems[childTag];
					item.IsVisible = isChecked;
					checkableItems[childTag] = item;
					node.Nodes[child].Checked = item.IsVisible;
					if (node.Nodes[child].Nodes.Count > 0)
					{
						Node groupNode = node.Nodes[child];
						for (int leaf = 0; leaf < groupNode.Nodes.Count; leaf++)
						{
							int leafTag = (int)groupNode.Nodes[leaf].Tag;
							item = (CheckableItem)checkableItems[leafTag];
							item.IsVisible = isChecked;
							checkableItems[leafTag] = item;
							groupNode.Nodes[leaf].Checked = item.IsVisible;
						}
					}
				}
				isPrinting = false;
			}
			// The button is reset and then turned on only if some leaf under a group is IsChecked
			// but not IsVisible. The scan stops at the first such leaf, and any group without one
			// is forced back to checked.
			filetypesButton.Pushed = false;
			filetypesButton.Enabled = false;
			isPrinting = true;
			node = FileTypeFilter.TreeNodes[0];
			for (int index = 0; index < node.Nodes.Count; index++)
			{
				if (node.Nodes[index].Nodes.Count > 0)
				{
					Node groupNode = node.Nodes[index];
					bool hasHidden = false;
					for (int leaf = 0; leaf < groupNode.Nodes.Count; leaf++)
					{
						int leafTag = (int)groupNode.Nodes[leaf].Tag;
						item = (CheckableItem)checkableItems[leafTag];
						if (!item.IsVisible && item.IsChecked)
						{
							filetypesButton.Pushed = true;
							filetypesButton.Enabled = true;
							hasHidden = true;
							break;
						}
					}
					if (!hasHidden)
						groupNode.Checked = true;
				}
			}
			isPrinting = false;
			// The tree is refreshed only after all visibility flags are settled and isPrinting is
			// cleared.
			RefreshResultTree();
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Turns the filter button on when the importance boxes differ from high on, normal on and
		/// low off, and then refreshes the tree.
		/// </summary>
		void UpdateFilterButton(object sender, EventArgs args)
		{
			base.Cursor = Cursors.WaitCursor;
			filterButton.Pushed = false;
			filterButton.Enabled = false;
			if (!ImportanceFilter.highCheckBox.Checked || !ImportanceFilter.normalCheckBox.Checked || ImportanceFilter.lowCheckBox.Checked)
			{
				filterButton.Pushed = true;
				filterButton.Enabled = true;
			}
			RefreshResultTree();
			base.Cursor = Cursors.Default;
		}

		void OnRefreshClick(object sender, EventArgs args)
		{
			base.Cursor = Cursors.WaitCursor;
			RefreshResultTree();
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// On a tree selection, finds the record for the node, shows its menus and sets the three
		/// priority buttons. Any exception from a missing Tag, an index out of range or a cast is
		/// swallowed, leaving the form unchanged.
		/// </summary>
		void OnSelectionChanged(object sender, EventArgs args)
		{
			TreeControl tree = (TreeControl)sender;
			Node selectedNode = tree.SelectedNode;
			if (selectedNode == null)
				return;
			try
			{
				int nodeIndex = (int)selectedNode.Tag;
				// A hitIndexes value of -1 marks a node that has no record behind it.
				int resultIndex = (int)hitIndexes[nodeIndex];
				if (resultIndex > -1)
				{
					AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
					ShowAttachmentMenus(record);
					clearButton.Enabled = false;
					doneButton.Enabled = false;
					primaryButton.Enabled = false;
					// The button for the record's current state stays disabled, which matches the
					// pattern the priority handlers below leave behind. A Count outside 1, 0 and
					// -1 leaves all three buttons disabled.
					switch (record.Count)
					{
						case 1:
							clearButton.Enabled = true;
							doneButton.Enabled = true;
							break;
						case 0:
							clearButton.Enabled = true;
							primaryButton.Enabled = true;
							break;
						case -1:
							primaryButton.Enabled = true;
							doneButton.Enabled = true;
							break;
					}
					if (outputContent.Visible)
					{
						// The last separator is found after slashes become backslashes. The
						// substring is still cut from the original Comment, which has the same
						// length, so "a/b/c.txt" gives index 3 and folder "a/b". The previous
						// folder is unhighlighted before the new one is highlighted and remembered
						// in ReportTitle.
						string path = record.Comment.Replace("/", "\\");
						int lastSeparator = path.LastIndexOf("\\");
						if (lastSeparator > -1)
						{
							string folder = record.Comment.Substring(0, lastSeparator);
							ContactFilter.HighlightPath(ReportTitle, false);
							ContactFilter.HighlightPath(folder, true);
							ReportTitle = folder;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Moves the selected hit to state 1. It undoes the old state's counter and list entry,
		/// stores Count 1 in ResultLookup, redraws the node image with status image 0, adds a user
		/// entry and updates the counter and buttons. If there is no usable selection, the handler
		/// returns without changes.
		/// </summary>
		void OnPriorityOneClick(object sender, EventArgs args)
		{
			// Sender may hold several database names joined by the character with code 27. Every
			// list add or remove runs once per name, so two joined names produce two calls.
			char separator = (char)27;
			int count = 0;
			int nodeIndex = -1;
			int resultIndex = -1;
			Node selectedNode = null;
			try
			{
				selectedNode = itemTree.SelectedNode;
				nodeIndex = (int)selectedNode.Tag;
				resultIndex = (int)hitIndexes[nodeIndex];
			}
			catch 
			{
				return;
			}
			AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
			int oldState = record.Count;
			// Choosing the state the record already has does nothing, which keeps the counters
			// from drifting.
			if (oldState == 1)
				return;
			switch (oldState)
			{
				case -1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.lowCheckBox.Text) - 1;
					ImportanceFilter.lowCheckBox.Text = count.ToString(); 
					// State -1 owns a global entry in AppState.PriorityList, state 1 owns a user
					// entry, and state 0 owns none, so only the counter changes for 0.
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveGlobalEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveGlobalEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				} 
					break;
				case 0: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.normalCheckBox.Text) - 1;
					ImportanceFilter.normalCheckBox.Text = count.ToString() ;
				} 
					break;
				case 1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.highCheckBox.Text) - 1;
					ImportanceFilter.highCheckBox.Text = count.ToString() ;
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveUserEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveUserEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				}break;
			}
			// The new Count is written back through SetByIndex so that later selections read the
			// updated state.
			record.Count = 1;
			ResultLookup.SetByIndex(resultIndex, record);
			var resultNodes= (System.Collections.ArrayList)AppState.PendingItems[record.ParentIndex];
			SearchResultLoader.ResultNode resultNode= (SearchResultLoader.ResultNode)resultNodes[record.StructureId];
			int typeIndex= resultNode.Index;
			// The image is cleared and then rebuilt in three ComposeNodeImage calls: the file-type
			// image for the ResultNode's Index, overlay 0, and a status image chosen by the new
			// state.
			selectedNode.Image = null;
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, typeImages.Images[typeIndex],0, false, false);
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, overlayImages.Images[0], 0, false, false);
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, statusImages.Images[0], 0, false, false);
			// The entry carries WindowHandle, StructureId and Timestamp, with Subject, Comment and
			// Tag copied into its Description, Label and Note.
			PriorityStore.PrioEntry entry= new PriorityStore.PrioEntry(record.WindowHandle, 
				record.StructureId, record.Timestamp);
			entry.Description = record.Subject;
			entry.Label = record.Comment;
			entry.Note = record.Tag;
			if (record.Sender.IndexOf(separator) > -1)
			{
				string[] databases = record.Sender.Split(separator);
				for (int index = 0; 
					index < databases.Length; index++) 
					AppState.PriorityList.AddUserEntry(record.Location, 
						databases[index], 
						record.WindowHandle, entry, 
						record.Subject, 
						record.Comment, hasSavedResults, 
						record.Tag);
			} 
			else 
				AppState.PriorityList.AddUserEntry(record.Location, 
					record.Sender, 
					record.WindowHandle, entry, 
					record.Subject, 
					record.Comment, hasSavedResults, 
					record.Tag);
			// The new state's counter is raised only after the old one was lowered, so the total
			// across the three boxes stays the same.
			count = System.Convert.ToInt32(ImportanceFilter.highCheckBox.Text) + 1;
			ImportanceFilter.highCheckBox.Text = count.ToString();
			primaryButton.Enabled = false;
			clearButton.Enabled = true;
			doneButton.Enabled = true;
		}

		/// <summary>
		/// Moves the selected hit to state 0 by the same steps, except that no list entry is added,
		/// since state 0 has none.
		/// </summary>
		void OnPriorityZeroClick(object sender, EventArgs args)
		{
			char separator = (char)27;
			int count = 0;
			int nodeIndex = -1;
			int resultIndex = -1;
			Node selectedNode = null;
			try
			{
				selectedNode = itemTree.SelectedNode;
				nodeIndex = (int)selectedNode.Tag;
				resultIndex = (int)hitIndexes[nodeIndex];
			}
			catch 
			{
				return;
			}
			AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
			int oldState = record.Count;
			if (oldState == 0)
				return;
			switch (oldState)
			{
				case -1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.lowCheckBox.Text) - 1;
					ImportanceFilter.lowCheckBox.Text = count.ToString();
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveGlobalEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveGlobalEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				} 
					break;
				case 0: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.normalCheckBox.Text) - 1;
					ImportanceFilter.normalCheckBox.Text = count.ToString();
				} 
					break;
				case 1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.highCheckBox.Text) - 1;
					ImportanceFilter.highCheckBox.Text = count.ToString();
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveUserEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveUserEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				}
					break;
			}
			record.Count = 0;
			ResultLookup.SetByIndex(resultIndex, record);

			var resultNodes= (System.Collections.ArrayList)AppState.PendingItems[record.ParentIndex];
			SearchResultLoader.ResultNode resultNode= (SearchResultLoader.ResultNode)resultNodes[record.StructureId];
			int typeIndex= resultNode.Index;
			selectedNode.Image = null;
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, typeImages.Images[typeIndex], 0, false, false);
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, overlayImages.Images[0], 0, false, false);
			// Status image 3 marks state 0.
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, statusImages.Images[3], 0, false, false);
			count = System.Convert.ToInt32(ImportanceFilter.normalCheckBox.Text) + 1;
			ImportanceFilter.normalCheckBox.Text = count.ToString();
			// These button states match what OnSelectionChanged sets for Count 0.
			primaryButton.Enabled = true;
			clearButton.Enabled = true;
			doneButton.Enabled = false;
		}

		/// <summary>
		/// Moves the selected hit to state -1 by the same steps, marking the node with status image
		/// 2 and adding a global entry rather than a user entry.
		/// </summary>
		void OnPriorityMinusOneClick(object sender, EventArgs args)
		{
			char separator = (char)27;
			int count = 0;
			int nodeIndex = -1;
			int resultIndex = -1;
			Node selectedNode = null;
			try
			{
				selectedNode = itemTree.SelectedNode;
				nodeIndex = (int)selectedNode.Tag;
				resultIndex = (int)hitIndexes[nodeIndex];
			}
			catch 
			{
				return;
			}
			AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
			int oldState = record.Count;
			if (oldState == -1)
				return;
			switch (oldState)
			{
				case -1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.lowCheckBox.Text) - 1;
					ImportanceFilter.lowCheckBox.Text = count.ToString();
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveGlobalEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveGlobalEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				} break;
				case 0: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.normalCheckBox.Text) - 1;
					ImportanceFilter.normalCheckBox.Text = count.ToString();
				} break;
				case 1: 
				{
					count = System.Convert.ToInt32(ImportanceFilter.highCheckBox.Text) - 1;
					ImportanceFilter.highCheckBox.Text = count.ToString();
					if (record.Sender.IndexOf(separator) > -1)
					{
						string[] databases = record.Sender.Split(separator);
						for (int index = 0; index < databases.Length; index++) 
							AppState.PriorityList.RemoveUserEntry(record.Location, databases[index], 
								record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
					} 
					else 
						AppState.PriorityList.RemoveUserEntry(record.Location, record.Sender, 
							record.WindowHandle, record.Subject, record.Comment, hasSavedResults);
				}break;
			}
			record.Count = -1;
			ResultLookup.SetByIndex(resultIndex, record);

			System.Collections.ArrayList resultNodes= (System.Collections.ArrayList)AppState.PendingItems[record.ParentIndex];
			SearchResultLoader.ResultNode resultNode= (SearchResultLoader.ResultNode)resultNodes[record.StructureId];
			int typeIndex= resultNode.Index;
			selectedNode.Image = null;
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, typeImages.Images[typeIndex], 0, false, false);
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, overlayImages.Images[0], 0, false, false);
			selectedNode.Image = 
				ImageTools.ComposeNodeImage(selectedNode, statusImages.Images[2], 0, false, false);
			PriorityStore.PrioEntry entry= new PriorityStore.PrioEntry(record.WindowHandle, 
				record.StructureId, record.Timestamp);

			entry.Description = record.Subject;
			entry.Label = record.Comment;
			entry.Note = record.Tag;
			// A global entry is added once for each database name in Sender, mirroring the
			// RemoveGlobalEntry calls that clear state -1.
			if (record.Sender.IndexOf(separator) > -1)
			{
				string[] databases = record.Sender.Split(separator);
				for (int index = 0; 
					index < databases.Length; index++) 
					AppState.PriorityList.AddGlobalEntry(record.Location, 
						databases[index], 
						record.WindowHandle, entry, 
						record.Subject, 
						record.Comment, hasSavedResults, 
						record.Tag);
			} 
			else 
				AppState.PriorityList.AddGlobalEntry(record.Location, 
					record.Sender, 
					record.WindowHandle, entry, 
					record.Subject, 
					record.Comment, hasSavedResults, 
					record.Tag);
			// The low counter is raised, and the button states match what OnSelectionChanged sets
			// for Count -1.
			count = System.Convert.ToInt32(ImportanceFilter.lowCheckBox.Text) + 1;
			ImportanceFilter.lowCheckBox.Text = count.ToString();
			primaryButton.Enabled = true;
			clearButton.Enabled = false;
			doneButton.Enabled = true;
		}
	}
}
