using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Docking;
using BrameRia.RedDog.PrioList;
using BrameRia.SearchAPI.Data;

namespace BrameRia.RedDog.ViewContent_V2
{
	/// <summary>
	/// Die Ansicht, in der ein Dokument gezeigt wird; sie folgt aus dem Namen seines Dokumentknotens.
	/// </summary>
	public enum ViewMode
	{
		Mail,
		Excel,
		Slide,
		Contact,
		Appointment,
		Task,
		Note,
		Text,
		Default
	}

	/// <summary>
	/// Steuerung des Dokumentbetrachters: lädt den Treffer vom Server, verteilt ihn auf die Ansicht seiner Art,
	/// blättert durch die Treffer, setzt die Priorität und führt die Aktionen der Seitenleiste aus.
	/// </summary>
	public partial class ViewContentForm : Form
	{
		// Dateien, die der Betrachter zum Öffnen abgelegt hat (Anhänge, Kopien aus dem Archiv des Servers)
		private ArrayList tempFiles = new ArrayList();

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Laden und Verteilen

		private void frmViewContent_V2_Load(object sender, EventArgs e)
		{
			LoadContent();
		}

		/// <summary>
		/// Holt den Treffer an der Position dataPosition vom Server und baut die Ansicht seiner Art.
		/// </summary>
		private void LoadContent()
		{
			Cursor = Cursors.WaitCursor;
			contentPanel.Controls.Clear();
			contentPanel.Location = new Point(0, 0);
			rowScrollBar.Value = 0;
			subjectText = "";
			headerPanel.Visible = false;
			filterPanel.Visible = false;
			bottomPanel2.Visible = false;
			attachmentHeaderPanel.Visible = false;
			sortLabel.Text = dataPosition.ToString() + " / " + resultCount.ToString();
			prevButton.Enabled = nextButton.Enabled = dataPosition > 1;
			lastButton.Enabled = closeButton.Enabled = dataPosition < resultCount;

			if (!searchCommunicator.Fetch(serverIndex, (string)resultKeys[dataPosition - 1], dataItems))
			{
				Cursor = Cursors.Default;
				MessageBox.Show(resourceManager.GetString("frmSearchDlg.FetchError"));
				return;
			}
			viewMode = GetViewMode();
			switch (viewMode)
			{
				case ViewMode.Mail: BuildMailView(); break;
				case ViewMode.Excel: BuildExcelView(); break;
				case ViewMode.Slide: BuildSlideView(); break;
				case ViewMode.Contact: BuildContactLayout(); break;
				case ViewMode.Appointment: BuildAppointmentLayout(); break;
				case ViewMode.Task: BuildTaskView(); break;
				case ViewMode.Note: BuildNoteView(); break;
				case ViewMode.Text: BuildTextView(); break;
				default: BuildDefaultLayout(); break;
			}
			titleBar.Text = subjectText.Length > 0 ? subjectText : dataItems.GetName(1);
			ShowProperties();
			statusPanel.Visible = GetProperty("FileUNC").Length > 0;
			pagerPanel.Visible = GetProperty("FileUNC").Length > 0;
			captionPanel.Visible = GetProperty("MailAttachment").Length > 3;
			toolbarPanel.Visible = GetProperty("Versions").ToLower() == "true";
			ShowPriority();
			MarkTerms(contentPanel, highlightTerms.Split(';'));
			ApplyZoom(contentPanel);
			Cursor = Cursors.Default;
		}

		// Mono's RichTextBox drops the formatting of Rtf that is set before its handle exists, as every view sets it:
		// the search terms are marked again through the selection, which gives the same highlight.
		private void MarkTerms(Control parent, string[] terms)
		{
			foreach (Control control in parent.Controls)
			{
				RichTextBox box = control as RichTextBox;
				if (box != null)
				{
					foreach (string t in terms)
					{
						string term = t.Trim(' ', '"', '*');
						int i = term.Length > 0 ? box.Text.IndexOf(term, StringComparison.OrdinalIgnoreCase) : -1;
						for (; i > -1; i = box.Text.IndexOf(term, i + term.Length, StringComparison.OrdinalIgnoreCase))
						{
							box.Select(i, term.Length);
							box.SelectionColor = Color.Red;
							box.SelectionBackColor = Color.Yellow;
							box.SelectionFont = new Font(box.Font, FontStyle.Bold);
						}
					}
					box.Select(0, 0);
				}
				MarkTerms(control, terms);
			}
		}

		private ViewMode GetViewMode()
		{
			switch (dataItems.GetName(1).ToLower())
			{
				case "mail": return ViewMode.Mail;
				case "excel": return ViewMode.Excel;
				case "powerpoint": return ViewMode.Slide;
				case "contact": return ViewMode.Contact;
				case "appointment": return ViewMode.Appointment;
				case "task": return ViewMode.Task;
				case "note": return ViewMode.Note;
			}
			for (int i = 1; i <= dataItems.FieldCount; i++)
			{
				if (dataItems.GetName(i).ToLower() == "thetext" || dataItems.GetName(i).ToLower() == "thebody")
					return ViewMode.Text;
			}
			return ViewMode.Default;
		}

		/// <summary>
		/// Wert einer Eigenschaft (_g10_props) des Dokuments, "" wenn es sie nicht hat
		/// </summary>
		private string GetProperty(string name)
		{
			if (dataItems.Properties.entries.Count < 1)
				return "";
			foreach (PropertyStore.PropertyEntry entry in (ArrayList)dataItems.Properties.entries.GetByIndex(0))
			{
				if (entry.Name.ToLower() == name.ToLower())
					return entry.Value;
			}
			return "";
		}

		// der Ort des Dokuments, wie ihn die Trefferliste führt
		private string GetLocation()
		{
			string location = GetProperty("FileUNC");
			if (location.Length < 1)
				location = GetProperty("MailUNC");
			if (location.Length < 1)
				location = GetProperty("URL");
			return location;
		}

		private void ShowProperties()
		{
			resultsPanel.Controls.Clear();
			resultsPanel.AutoScroll = true;
			if (dataItems.Properties.entries.Count < 1)
				return;
			int top = 0;
			foreach (PropertyStore.PropertyEntry entry in (ArrayList)dataItems.Properties.entries.GetByIndex(0))
			{
				Label label = new Label();
				label.Text = entry.Name + ": " + entry.Value;
				label.SetBounds(0, top, resultsPanel.Width, 16);
				label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				hintToolTip.SetToolTip(label, label.Text);
				resultsPanel.Controls.Add(label);
				top += 16;
			}
		}

		private void ApplyContentSettings(Content c)
		{
			c.CaptionBar = captionBarEnabled;
			c.CloseButton = closeButtonEnabled;
		}

		#endregion

		#region Navigation, Priorität, Zoom

		private void IBtnFirst_Click(object sender, EventArgs e)
		{
			MoveTo(1);
		}

		private void IBtnPrevious_Click(object sender, EventArgs e)
		{
			MoveTo(dataPosition - 1);
		}

		private void IBtnNext_Click(object sender, EventArgs e)
		{
			MoveTo(dataPosition + 1);
		}

		private void IBtnLast_Click(object sender, EventArgs e)
		{
			MoveTo(resultCount);
		}

		private void IBtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void MoveTo(int position)
		{
			if (position < 1 || position > resultCount || position == dataPosition)
				return;
			dataPosition = position;
			LoadContent();
		}

		private void frmViewContent_V2_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape: Close(); break;
				case Keys.PageDown: MoveTo(dataPosition + 1); break;
				case Keys.PageUp: MoveTo(dataPosition - 1); break;
				case Keys.Home: if (e.Control) MoveTo(1); break;
				case Keys.End: if (e.Control) MoveTo(resultCount); break;
			}
		}

		private void IBtnHigh_Click(object sender, EventArgs e)
		{
			SetPriority(1);
		}

		private void IBtnNormal_Click(object sender, EventArgs e)
		{
			SetPriority(0);
		}

		private void IBtnLow_Click(object sender, EventArgs e)
		{
			SetPriority(-1);
		}

		/// <summary>
		/// Hoch = Liste des Benutzers, niedrig = globale Liste, normal = aus beiden Listen (Schlüssel Server und Datenbank, Handle)
		/// </summary>
		private void SetPriority(int priority)
		{
			AppState.Connection.SetSelectedIndex(serverIndex);
			string server = AppState.Connection.GetServerName();
			string database = AppState.Connection.GetServerDatabase();
			int handle = Convert.ToInt32(resultKeys[dataPosition - 1]);
			PriorityStore.PrioEntry entry = new PriorityStore.PrioEntry(handle, 0, DateTime.Now.Ticks);
			entry.Description = subjectText;
			entry.Label = GetLocation();
			entry.Note = dataItems.GetName(1);
			if (priority == 1)
				AppState.PriorityList.AddUserEntry(server, database, handle, entry, subjectText, entry.Label, false, entry.Note);
			else if (priority == -1)
				AppState.PriorityList.AddGlobalEntry(server, database, handle, entry, subjectText, entry.Label, false, entry.Note);
			else
				AppState.PriorityList.RemoveEntry(server, database, handle, false, entry.Label);
			ShowPriority();
		}

		// der Knopf der geltenden Priorität ist gesperrt
		private void ShowPriority()
		{
			AppState.Connection.SetSelectedIndex(serverIndex);
			int priority = AppState.PriorityList.FindOwner(AppState.Connection.GetServerName(), AppState.Connection.GetServerDatabase(),
				Convert.ToInt32(resultKeys[dataPosition - 1]), GetLocation(), false);
			openButton.Enabled = priority != 1;
			refreshButton.Enabled = priority != 0;
			saveButton.Enabled = priority != -1;
		}

		private void trackBar_Scroll(object sender, EventArgs e)
		{
			hintToolTip.SetToolTip(zoomTrackBar, (100 + zoomTrackBar.Value * 10).ToString() + " %");
		}

		private void trackBar_MouseUp(object sender, MouseEventArgs e)
		{
			ApplyZoom(contentPanel);
		}

		private void ApplyZoom(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is RichTextBox)
					((RichTextBox)control).ZoomFactor = 1f + zoomTrackBar.Value / 10f;
				ApplyZoom(control);
			}
		}

		private void btnProperties_Click(object sender, EventArgs e)
		{
			new BrameRia.RedDog.TreeProperties.PropertiesForm(dataItems, language).Show();
		}

		#endregion

		#region Fenster, Bildlauf, Links

		private void frmViewContent_V2_Resize(object sender, EventArgs e)
		{
			pageScrollBar.Maximum = Math.Max(0, bottomPanel.Height + 15 - outerPanel.Height);
		}

		private void frmViewContent_V2_Closing(object sender, CancelEventArgs e)
		{
			foreach (string file in tempFiles)
			{
				try
				{
					File.Delete(file);
				}
				catch (IOException)
				{
				}
			}
		}

		private void Panel_Resize(object sender, EventArgs e)
		{
			if (contentPanel.Dock == DockStyle.None)
			{
				contentPanel.Width = bodyPanel.Width - (cellPanel.Visible ? cellPanel.Width : 0);
				rowScrollBar.Maximum = Math.Max(0, contentPanel.Height - bodyPanel.Height);
			}
		}

		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			contentPanel.Top = -e.NewValue;
		}

		private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			contentArea.Top = -e.NewValue;
		}

		private void OnActionScroll(object sender, ScrollEventArgs e)
		{
			bottomPanel.Top = 15 - e.NewValue;
		}

		private void OnAttachmentFilesResize(object sender, EventArgs e)
		{
			attachmentCombo.Width = attachmentPanel.Width - 25;
			if (helpLink != null)
				helpLink.Width = attachmentPanel.Width - 27;
		}

		private void RTFLink_Click(object sender, LinkClickedEventArgs e)
		{
			Process.Start(e.LinkText);
		}

		private void LinkClicked(object sender, LinkClickedEventArgs e)
		{
			RTFLink_Click(sender, e);
		}

		private void rtxt_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			RTFLink_Click(sender, e);
		}

		/// <summary>
		/// Maskiert \ { } für RTF
		/// </summary>
		private string replaceExpressions(string text)
		{
			return text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
		}

		private string makeRtfFriendly(string text)
		{
			return replaceExpressions(text);
		}

		/// <summary>
		/// Spaltenname wie in Excel: 0 = A, 25 = Z, 26 = AA
		/// </summary>
		private string intToLetter(int number)
		{
			string letters = "";
			for (number++; number > 0; number = (number - 1) / 26)
				letters = (char)('A' + (number - 1) % 26) + letters;
			return letters;
		}

		#endregion

		#region Aktionen der Seitenleiste

		private bool IsServerLocal()
		{
			AppState.Connection.SetSelectedIndex(serverIndex);
			return AppState.Connection.IsServerLocal();
		}

		private void OnOpenFileClick(object sender, EventArgs e)
		{
			string itemId = GetProperty("TheID");
			if (itemId.Length > 3)
			{
				if (IsServerLocal())
					DisplayOutlookItem(itemId, dataItems.GetName(1));
				return;
			}
			string path = GetProperty("FileUNC");
			if (path.Length < 1)
				path = GetProperty("URL");
			if (path.StartsWith("http") || (IsServerLocal() && File.Exists(path)))
			{
				Process.Start(path);
				return;
			}
			path = GetFileFromArchive(path);
			if (path != null)
				Process.Start(path);
		}

		private void OnOpenFolderClick(object sender, EventArgs e)
		{
			string path = GetProperty("FileUNC");
			if (path.LastIndexOf('\\') > 1)
				Process.Start(path.Substring(0, path.LastIndexOf('\\')));
		}

		// die E-Mail (oder das andere Element), an der das Dokument als Anhang hing
		private void OnOpenFileToMailClick(object sender, EventArgs e)
		{
			if (IsServerLocal())
				DisplayOutlookItem(GetProperty("MailAttachment"), GetProperty("AttachmentParent"));
		}

		/// <summary>
		/// Die Versionen der Datei im Archiv des Servers als Menü; die gewählte wird an Stelle des Treffers gezeigt.
		/// </summary>
		private void OnVersionClick(object sender, EventArgs e)
		{
			XmlDocument versions = new XmlDocument();
			versions.LoadXml("<Versions>" + searchCommunicator.GetVersions(serverIndex, GetProperty("ImportedFrom"), GetProperty("FileUNC")) + "</Versions>");
			ContextMenu menu = new ContextMenu();
			foreach (XmlElement version in versions.DocumentElement.SelectNodes("Version"))
			{
				MenuItem item = new MenuItem(version.InnerText, new EventHandler(OnVersionSelected));
				item.Tag = version.GetAttribute("Hdl");
				menu.MenuItems.Add(item);
			}
			menu.Show(toolbarPanel, new Point(25, toolbarPanel.Height));
		}

		private void OnVersionSelected(object sender, EventArgs e)
		{
			resultKeys[dataPosition - 1] = (string)((MenuItem)sender).Tag;
			LoadContent();
		}

		private void AttachmentCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			attachmentIndex = attachmentCombo.SelectedIndex;
			selectedAttachmentName = attachmentCombo.Text;
		}

		private void AttachmentLink_Click(object sender, EventArgs e)
		{
			OpenAttachment(selectedAttachmentName);
		}

		private void OnAttachmentButtonClick(object sender, EventArgs e)
		{
			OpenAttachment(selectedAttachmentName);
		}

		// legt den Anhang der E-Mail in den Temp-Ordner und öffnet ihn
		private void OpenAttachment(string fileName)
		{
			if (!IsServerLocal())
				return;
			Outlook.Attachments attachments = GetMail().Attachments;
			for (int i = 1; i <= attachments.Count; i++)
			{
				if (attachments.Item(i).FileName == fileName)
				{
					string path = Path.Combine(Path.GetTempPath(), fileName);
					attachments.Item(i).SaveAsFile(path);
					tempFiles.Add(path);
					Process.Start(path);
					return;
				}
			}
		}

		private void OnReplyClick(object sender, EventArgs e)
		{
			if (IsServerLocal())
				GetMail().Reply().Display(false);
		}

		private void OnReplyAllClick(object sender, EventArgs e)
		{
			if (IsServerLocal())
				GetMail().ReplyAll().Display(false);
		}

		private void OnForwardClick(object sender, EventArgs e)
		{
			if (IsServerLocal())
				GetMail().Forward().Display(false);
		}

		/// <summary>
		/// Neue E-Mail mit der Datei als Anhang; liegt die Datei nicht erreichbar, die Kopie aus dem Archiv des Servers.
		/// </summary>
		private void OnSendFileAsAttachmentClick(object sender, EventArgs e)
		{
			string path = GetProperty("FileUNC");
			string fileName = path.Substring(path.LastIndexOf('\\') + 1);
			if (!IsServerLocal() || !File.Exists(path))
				path = GetFileFromArchive(path);
			if (path == null)
				return;
			Outlook.Application application = new Outlook.ApplicationClass();
			Outlook.MailItem mail = (Outlook.MailItem)application.CreateItem(Outlook.OlItemType.olMailItem);
			mail.To = "";
			mail.Subject = fileName;
			mail.Attachments.Add(path, 1, 1, fileName);
			mail.Display(false);
		}

		private void OnFileToClipboardClick(object sender, EventArgs e)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 1; i <= dataItems.FieldCount; i++)
			{
				if (!dataItems.IsGroup(i))
					text.Append(dataItems.GetValue(i) + "\r\n");
			}
			Clipboard.SetDataObject(text.ToString(), true);
		}

		private void OnPropertiesToClipboardClick(object sender, EventArgs e)
		{
			StringBuilder text = new StringBuilder();
			if (dataItems.Properties.entries.Count > 0)
			{
				foreach (PropertyStore.PropertyEntry entry in (ArrayList)dataItems.Properties.entries.GetByIndex(0))
					text.Append(entry.Name + ": " + entry.Value + "\r\n");
			}
			Clipboard.SetDataObject(text.ToString(), true);
		}

		private Outlook.MailItem GetMail()
		{
			Outlook.Application application = new Outlook.ApplicationClass();
			Outlook.NameSpace mapi = application.GetNamespace("MAPI");
			return (Outlook.MailItem)mapi.GetItemFromID(GetProperty("TheID"), null);
		}

		private void DisplayOutlookItem(string itemId, string itemType)
		{
			Outlook.Application application = new Outlook.ApplicationClass();
			Outlook.NameSpace mapi = application.GetNamespace("MAPI");
			object item = mapi.GetItemFromID(itemId, null);
			switch (itemType.ToLower())
			{
				case "contact": ((Outlook.ContactItem)item).Display(false); break;
				case "note": ((Outlook.NoteItem)item).Display(false); break;
				case "task": ((Outlook.TaskItem)item).Display(false); break;
				case "appointment": ((Outlook.AppointmentItem)item).Display(false); break;
				default: ((Outlook.MailItem)item).Display(false); break;
			}
		}

		/// <summary>
		/// Holt das archivierte Original (handle_org.ext) per FTP vom Server in den Temp-Ordner; null, wenn das nicht geht.
		/// </summary>
		private string GetFileFromArchive(string path)
		{
			string handle = (string)resultKeys[dataPosition - 1];
			string extension = path.Substring(path.LastIndexOf('.') + 1);
			string tempPath = Path.Combine(Path.GetTempPath(), handle + "_org." + extension);
			AppState.Connection.SetSelectedIndex(serverIndex);
			if (AppState.Connection.ConnectFTPServer() && AppState.Connection.GetFileFromServerArchive(handle + "_org." + extension, tempPath, false))
			{
				AppState.Connection.CloseFTPServer();
				tempFiles.Add(tempPath);
				return tempPath;
			}
			MessageBox.Show(resourceManager.GetString("frmSearchDlgXP.ErrorWhileDownload"));
			return null;
		}

		#endregion
	}
}
