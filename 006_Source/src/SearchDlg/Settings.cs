using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Einstellungen Dialog: die Handler, die Settings.Designer.cs verdrahtet. Sie ändern nur die Steuerelemente;
	/// erst OK (OnOkClicked) überträgt sie in die Einstellungen.
	/// </summary>
	public partial class SearchSettingsForm : System.Windows.Forms.Form
	{
	#region Allgemein

		private void btnSetAllDefault_Click(object sender, System.EventArgs e)
		{
			btnDialogDefault_Click(sender, e);
			btnSearchGeneralDefault_Click(sender, e);
			btnDesktopSearchDefault_Click(sender, e);
			btnWebDefault_Click(sender, e);
			btnResultlistHitsDefault_Click(sender, e);
			btnResultlistFontsDefault_Click(sender, e);
			btnResultListTreeViewDefault_Click(sender, e);
			btnFilterDefault_Click(sender, e);
		}

	#endregion

	#region Dialogposition

		/// <summary>
		/// Vorschau: der Arbeitsbereich des Bildschirms und darin der Suchdialog, verkleinert
		/// </summary>
		private void panDialogPosPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			float scale = Math.Min((float)(spinPanel.ClientSize.Width - 1) / screen.Width, (float)(spinPanel.ClientSize.Height - 1) / screen.Height);
			Rectangle dialog = new Rectangle((int)maxSizeUpDown.Value, (int)minSizeUpDown.Value, (int)minYearUpDown.Value, (int)maxYearUpDown.Value);
			if (maximizedRadio.Checked)
				dialog = new Rectangle(0, 0, screen.Width, screen.Height);

			e.Graphics.FillRectangle(SystemBrushes.Desktop, 0, 0, screen.Width * scale, screen.Height * scale);
			e.Graphics.FillRectangle(SystemBrushes.Window, dialog.X * scale, dialog.Y * scale, dialog.Width * scale, dialog.Height * scale);
			e.Graphics.DrawRectangle(SystemPens.ActiveCaption, dialog.X * scale, dialog.Y * scale, dialog.Width * scale, dialog.Height * scale);
		}

		private void nDDTop_ValueChanged(object sender, System.EventArgs e)
		{
			spinPanel.Invalidate();
		}

		private void nDDLeft_ValueChanged(object sender, System.EventArgs e)
		{
			spinPanel.Invalidate();
		}

		private void nDDWidth_ValueChanged(object sender, System.EventArgs e)
		{
			spinPanel.Invalidate();
		}

		private void nDDHeight_ValueChanged(object sender, System.EventArgs e)
		{
			spinPanel.Invalidate();
		}

		private void rbtnMaximized_CheckedChanged(object sender, System.EventArgs e)
		{
			fontPanel.Enabled = !maximizedRadio.Checked;
			spinPanel.Invalidate();
		}

		private void rbtnNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			fontPanel.Enabled = monthRadio.Checked;
			spinPanel.Invalidate();
		}

		private void btnDialogDefault_Click(object sender, System.EventArgs e)
		{
			monthRadio.Checked = searchEngine.Dialog.DefaultNormal;
			maximizedRadio.Checked = searchEngine.Dialog.DefaultMaximized;
			minYearUpDown.Value = searchEngine.Dialog.DefaultWidth;
			maxYearUpDown.Value = searchEngine.Dialog.DefaultHeight;
			minSizeUpDown.Value = Math.Max(0, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - searchEngine.Dialog.DefaultHeight / 2);
			maxSizeUpDown.Value = Math.Max(0, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - searchEngine.Dialog.DefaultWidth / 2);
			isClosing = false;
		}

	#endregion

	#region Suche, Desktopsuche, Websuche

		private void btnSearchGeneralDefault_Click(object sender, System.EventArgs e)
		{
			maxResultsUpDown.Value = searchEngine.Statements.DefaultStatementCount;
			includeDotsCheck.Checked = searchEngine.Toolbars.DefaultShowQuickBox;
			autoResizeCheckBox.Checked = searchEngine.Toolbars.DefaultQuickBoxAutoResize;
		}

		private void btnDeleteSearchEntry_Click(object sender, System.EventArgs e)
		{
			if (criteriaList.SelectedIndex >= 0)
				criteriaList.Items.RemoveAt(criteriaList.SelectedIndex);
		}

		private void btnDesktopSearchDefault_Click(object sender, System.EventArgs e)
		{
			andRadio.Checked = searchEngine.Menubar.DefaultMethodAnd;
			orRadio.Checked = !searchEngine.Menubar.DefaultMethodAnd;
			matchAllCheck.Checked = searchEngine.Menubar.DefaultViewShowPath;
			negateCheck.Checked = searchEngine.Menubar.DefaultNoResultsAss;
		}

		private void btnWebDefault_Click(object sender, System.EventArgs e)
		{
			caseCheck.Checked = searchEngine.Web.DefaultGoogleCom;
			wholeWordCheck.Checked = searchEngine.Web.DefaultMsnCom;
			subfoldersCheck.Checked = searchEngine.Web.DefaultMicrosoftCom;
			includeHiddenCheck.Checked = searchEngine.Web.DefaultYahooCom;
			followLinksCheck.Checked = searchEngine.Web.DefaultGoogleDe;
			includeFoldersCheck.Checked = searchEngine.Web.DefaultMsnDe;
			includeFilesCheck.Checked = searchEngine.Web.DefaultMicrosoftDe;
			includeSystemCheck.Checked = false;
			ignoreAccentsCheck.Checked = false;
			searchTextBox.Text = searchEngine.Web.DefaultHits.ToString();
		}

		/// <summary>
		/// Trefferzahl der Websuche muss eine Zahl sein
		/// </summary>
		private void txtHits_Leave(object sender, System.EventArgs e)
		{
			try
			{
				searchTextBox.Text = System.Convert.ToInt32(searchTextBox.Text).ToString();
			}
			catch
			{
				searchTextBox.Text = searchEngine.Web.DefaultHits.ToString();
			}
		}

	#endregion

	#region Trefferliste

		private void btnResultlistHitsDefault_Click(object sender, System.EventArgs e)
		{
			hits25Radio.Checked = true;
		}

		private void btnResultlistFontsDefault_Click(object sender, System.EventArgs e)
		{
			fontHeadlinePreviewLabel.Font = searchEngine.ResultLiveGridHeadlineFont;
			fontHeadlinePreviewLabel.ForeColor = searchEngine.ResultLiveGridHeadlineFontColor;
			dateLabel.Font = searchEngine.ResultLiveGridDescriptionFont;
			dateLabel.ForeColor = searchEngine.ResultLiveGridDescriptionFontColor;
			moreDetailsFontPreviewLabel.Font = searchEngine.ResultLiveGridNormalFont;
			moreDetailsFontPreviewLabel.ForeColor = searchEngine.ResultLiveGridNormalFontColor;
			UpdatePreview();
		}

		private void btnHeadlineChoise_Click(object sender, System.EventArgs e)
		{
			ChooseFont(fontHeadlinePreviewLabel);
		}

		private void btnDescriptionChoise_Click(object sender, System.EventArgs e)
		{
			ChooseFont(dateLabel);
		}

		private void btnMoreDetailsChoise_Click(object sender, System.EventArgs e)
		{
			ChooseFont(moreDetailsFontPreviewLabel);
		}

		/// <summary>
		/// Schriftart und Farbe eines Vorschau-Labels über den Schriftdialog wählen
		/// </summary>
		private void ChooseFont(Label preview)
		{
			fontDialog.ShowColor = true;
			fontDialog.Font = preview.Font;
			fontDialog.Color = preview.ForeColor;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				preview.Font = fontDialog.Font;
				preview.ForeColor = fontDialog.Color;
				UpdatePreview();
			}
		}

		private void btnResultListTreeViewDefault_Click(object sender, System.EventArgs e)
		{
			ApplyFirstGroupView(searchEngine.ResultList.DefaultDesktopResultView);
			ApplySecondGroupView(searchEngine.ResultList.DefaultWebResultView);
			UpdatePreview();
		}

		private void tabControlResultListTreeView_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			UpdatePreview();
		}

		private void rbtnResultListOpenAll_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnResultListOpenOnlyFirstGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnResultListCloseAll_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnResultListHeadlinePlusDescription_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnResultListHeadlineOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnWebResultListOpenAll_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnWebResultListOpenOnlyFirstGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnWebResultListCloseAll_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnWebResultListHeadlinePlusDescription_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		private void rbtnWebResultListHeadlineOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePreview();
		}

		/// <summary>
		/// Vorschau der Baumansicht für die gewählte Registerkarte (Desktop oder Web): geschlossene Gruppen,
		/// nur die erste Gruppe offen oder alle offen; mit Beschreibung oder nur die Überschriften
		/// </summary>
		private void UpdatePreview()
		{
			bool web = mainTabs.SelectedIndex == 1;
			bool closeAll = web ? customLocationRadio.Checked : exactMatchRadio.Checked;
			bool openAll = web ? allLocationsRadio.Checked : prefixMatchRadio.Checked;
			bool headlineOnly = web ? hitsHeadlineOnlyRadio.Checked : ascendingRadio.Checked;

			locationPanel.Enabled = !exactMatchRadio.Checked;
			customPanel.Enabled = !customLocationRadio.Checked;
			caseOptionPanel.Visible = !closeAll;
			wordOptionPanel.Visible = openAll;
			recursivePanel.Visible = openAll;
			hintLabel.Visible = !headlineOnly;
			errorLabel.Visible = headlineOnly;
			warningIcon.Visible = headlineOnly;
			hitThreeHeadlineLabel.Visible = headlineOnly;
			infoIcon.Visible = headlineOnly;

			hitOneHeadlineLabel.Font = fontHeadlinePreviewLabel.Font;
			errorLabel.Font = fontHeadlinePreviewLabel.Font;
			hitThreeHeadlineLabel.Font = fontHeadlinePreviewLabel.Font;
			hitOneHeadlineLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
			errorLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
			hitThreeHeadlineLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
			hintLabel.Font = dateLabel.Font;
			hintLabel.ForeColor = dateLabel.ForeColor;
		}

	#endregion

	#region Filter

		private void cboxShowFilters_CheckedChanged(object sender, System.EventArgs e)
		{
			readOnlyPanel.Enabled = hiddenCheck.Checked;
		}

		private void btnFilterDefault_Click(object sender, System.EventArgs e)
		{
			hiddenCheck.Checked = searchEngine.Menubar.DefaultViewShowFilter;
			fileTypesRadio.Checked = true;
		}

	#endregion
	}
}
