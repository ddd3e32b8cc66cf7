/*
 * Fills the captions of the settings dialog with text from resourceManager and keeps the two
 * saving-mode radio buttons in step with a pair of flags. ApplyLocalizedTexts only assigns Text
 * values, so a second call simply overwrites them; resourceManager and every control must already
 * exist before it runs. The saving-mode handlers ask for confirmation, restore defaults through
 * btnSetAllDefault_Click when the user agrees, and otherwise re-check the other radio. isUpdating
 * tracks anyDateRadio and autoSaveChecked tracks autoSaveRadio. The remaining handlers copy theme
 * colours onto the caption panel or set the isLoading and isClosing flags.
 */
using System;
using System.Windows.Forms;

namespace BrameRia.RedDog.SearchDlg
{
	///<summary>
	///Einstellungen Dialog
	///</summary>
	public partial class SearchSettingsForm : System.Windows.Forms.Form
	{
	#region Language

		/// <summary>
		/// Change Language from class
		/// </summary>
		private void ApplyLocalizedTexts()
		{
			// Each control gets the string stored under a fixed "frmSettings." key, and several
			// keys are shared by more than one control.
			generalHeadlineLabel.Text = resourceManager.GetString("frmSettings.lbGeneralHeadline");
			generalChoiceLabel.Text = resourceManager.GetString("frmSettings.lbGeneralChoice");
			choiceOneLabel.Text = resourceManager.GetString("frmSettings.lbChoiseOne");
			anyDateRadio.Text = resourceManager.GetString("frmSettings.rbtnOnlyUserSave");
			choiceTwoLabel.Text = resourceManager.GetString("frmSettings.lbChoiseTwo");
			autoSaveRadio.Text = resourceManager.GetString("frmSettings.rbtnAutoSave");
			setAllDefaultButton.Text = resourceManager.GetString("frmSettings.btnSetAllDefault");
			maximizedRadio.Text = resourceManager.GetString("frmSettings.rbtnMaximized");
			monthRadio.Text = resourceManager.GetString("frmSettings.rbtnNormal");
			dialogAlignmentTopLabel.Text = resourceManager.GetString("frmSettings.lbDialogAlignmentTop");
			dialogAlignmentLeftLabel.Text = resourceManager.GetString("frmSettings.lbDialogAlignmentLeft");
			dialogWidthLabel.Text = resourceManager.GetString("frmSettings.lbDialogWidth");
			dialogHeightLabel.Text = resourceManager.GetString("frmSettings.lbDialogHeight");
			previewLabel.Text = resourceManager.GetString("frmSettings.lbPreview");
			// The eight reset buttons in this method all show the same "frmSettings.btnDefault"
			// text, so changing that one resource relabels them together.
			fontButton.Text = resourceManager.GetString("frmSettings.btnDefault");
			dayLabel.Text = resourceManager.GetString("frmSettings.lbSearchGeneralHeadline");
			searchResultCountLabel.Text = resourceManager.GetString("frmSettings.lbSearchGeneralResultCount");
			andLabel.Text = resourceManager.GetString("frmSettings.lbSearchGeneralList");
			deleteSearchEntryButton.Text = resourceManager.GetString("frmSettings.btnDeleteSearchEntry");
			moveUpButton.Text = resourceManager.GetString("frmSettings.btnDefault");

			includeDotsCheck.Text = resourceManager.GetString("frmSettings.cboxShowQuickBox");
			autoResizeCheckBox.Text = resourceManager.GetString("frmSettings.cboxAutoResize");

			lbDesktopSearchMethod.Text = resourceManager.GetString("frmSettings.lbDesktopSearchMethod");
			andRadio.Text = resourceManager.GetString("frmSettings.rbtnSearchMethodAnd");
			orRadio.Text = resourceManager.GetString("frmSettings.rbtnSearchMethodOr");

			desktopSearchShowPathLabel.Text =  resourceManager.GetString("frmSettings.lbDesktopSearchShowPath");
			matchAllCheck.Text = resourceManager.GetString("frmSettings.cboxShowPath");
			desktopSearchNoResultsLabel.Text = resourceManager.GetString("frmSettings.lbDesktopSearchShowNoResultsAss");
			negateCheck.Text = resourceManager.GetString("frmSettings.cboxNoResultDialog");
			moveDownButton.Text = resourceManager.GetString("frmSettings.btnDefault");

			patternLabel.Text =  resourceManager.GetString("frmSettings.lbWebSucheHeadline");
			countHintLabel.Text =  resourceManager.GetString("frmSettings.lbWebSucheHitCount");
			countLabel.Text =  resourceManager.GetString("frmSettings.lbWebSucheHits");
			keywordLabel.Text =  resourceManager.GetString("frmSettings.lbWebSucheOpenInBrowser");
			ignoreAccentsCheck.Text = resourceManager.GetString("frmSettings.cboxResultToBrowser");
			addButton.Text = resourceManager.GetString("frmSettings.btnDefault");
			
			extLabel.Text  = resourceManager.GetString("frmSettings.lbResultListGeneralHeadline");
			filterLabel.Text =  resourceManager.GetString("frmSettings.lbResultListGeneralCount");
			// Each count prefix is padded to four characters, two spaces after "10", "25" and "50"
			// and one after the three-digit counts, so the word that follows starts at the same
			// offset on every radio.
			hits10Radio.Text  = "10  " + resourceManager.GetString("frmSettings.ResultListHits");
			hits25Radio.Text =  "25  " + resourceManager.GetString("frmSettings.ResultListHits");
			hits50Radio.Text =  "50  " + resourceManager.GetString("frmSettings.ResultListHits");
			hits100Radio.Text =  "100 " + resourceManager.GetString("frmSettings.ResultListHits");
			hits200Radio.Text =  "200 " + resourceManager.GetString("frmSettings.ResultListHits");
			hits500Radio.Text =  "500 " + resourceManager.GetString("frmSettings.ResultListHits");
			editButton.Text =  resourceManager.GetString("frmSettings.btnDefault");

			// In a concatenation a missing resource counts as null and adds nothing, so only " - "
			// and the other half would remain.
			extHintLabel.Text =  resourceManager.GetString("frmSettings.lbFontHeadline") + " - " + resourceManager.GetString("frmSettings.FontColor");
			descriptionFontColorLabel.Text =  resourceManager.GetString("frmSettings.lbDescriptionFont") + " - " + resourceManager.GetString("frmSettings.FontColor");
			moreDetailsFontColorLabel.Text = resourceManager.GetString("frmSettings.lbMoreDetailsFont") + " - " + resourceManager.GetString("frmSettings.FontColor");
			// The three colour buttons share a single "Choise" resource.
			browseButton.Text = resourceManager.GetString("frmSettings.Choise");
			choiceButton2.Text = resourceManager.GetString("frmSettings.Choise");
			choiceButton3.Text = resourceManager.GetString("frmSettings.Choise");
			groupLabel.Text = resourceManager.GetString("frmSettings.lbResultlistPreview");
			// The preview labels add filler words to the resource text so the sample result list
			// shows lines of realistic length.
			fontHeadlinePreviewLabel.Text = resourceManager.GetString("frmSettings.lbFontHeadline") + " Text";
			dateLabel.Text = resourceManager.GetString("frmSettings.lbDescriptionFont") + " Text Text Text Text ";
			moreDetailsFontPreviewLabel.Text = resourceManager.GetString("frmSettings.lbMoreDetailsFont") + " Text Text Text Text ";
			previewDefaultButton.Text = resourceManager.GetString("frmSettings.btnDefault");

			commentLabel.Text = resourceManager.GetString("frmSettings.lbTreeViewHeadline");
			// The same five keys label two separate radio groups: here and again from
			// allLocationsRadio on. Both groups therefore always show identical captions.
			prefixMatchRadio.Text = resourceManager.GetString("frmSettings.ResultListOpenAll");
			regexMatchRadio.Text = resourceManager.GetString("frmSettings.ResultListOpenOnlyFirstGroup");
			exactMatchRadio.Text = resourceManager.GetString("frmSettings.ResultListCloseAll");
			descendingRadio.Text = resourceManager.GetString("frmSettings.ResultListHeadlinePlusDescription");
			ascendingRadio.Text = resourceManager.GetString("frmSettings.ResultListHeadlineOnly");
			allLocationsRadio.Text = resourceManager.GetString("frmSettings.ResultListOpenAll");
			currentLocationRadio.Text = resourceManager.GetString("frmSettings.ResultListOpenOnlyFirstGroup");
			customLocationRadio.Text = resourceManager.GetString("frmSettings.ResultListCloseAll");
			hitsHeadlineDescriptionRadio.Text = resourceManager.GetString("frmSettings.ResultListHeadlinePlusDescription");
			hitsHeadlineOnlyRadio.Text = resourceManager.GetString("frmSettings.ResultListHeadlineOnly");
			customNoteLabel.Text = resourceManager.GetString("frmSettings.lbTodayHeader");
			customHintLabel.Text = resourceManager.GetString("frmSettings.lbYesterdayHeader");
			customPathLabel.Text = resourceManager.GetString("frmSettings.lbLastWeekHeader");
			hitOneHeadlineLabel.Text = resourceManager.GetString("frmSettings.lbHitOneHeadline");
			// The second and third sample hits reuse the first headline text with " 2" and " 3"
			// appended.
			errorLabel.Text = resourceManager.GetString("frmSettings.lbHitOneHeadline") + " 2";
			hitThreeHeadlineLabel.Text = resourceManager.GetString("frmSettings.lbHitOneHeadline") + " 3";
			hintLabel.Text = resourceManager.GetString("frmSettings.lbHitDescription") + " Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text ";
			customBrowseButton.Text = resourceManager.GetString("frmSettings.btnDefault");
			
			hiddenCheck.Text = resourceManager.GetString("frmSettings.cboxShowFilters");
			filtersTextLabel.Text =  resourceManager.GetString("frmSettings.lbFiltersText");
			fileTypesRadio.Text =  resourceManager.GetString("frmSettings.rbtnFileTypes");
			databasesRadio.Text =  resourceManager.GetString("frmSettings.rbtnDatabases");
			archiveYesRadio.Text =  resourceManager.GetString("frmSettings.rbtnImportance");
			archiveNoRadio.Text =  resourceManager.GetString("frmSettings.rbtnEmail");
			systemYesRadio.Text =  resourceManager.GetString("frmSettings.rbtnTime");
			filtersDefaultButton.Text =  resourceManager.GetString("frmSettings.btnDefault");

			// The dialog's confirm and cancel buttons are labelled last, from "btnOK" and
			// "btnCancel".
			applyButton.Text =  resourceManager.GetString("frmSettings.btnOK");
			cancelButton2.Text =  resourceManager.GetString("frmSettings.btnCancel");
		}

		#endregion

	#region XML - Datensätze Ausgeben

		/// <summary>
		/// Farbverlauf des Panels aus dem aktuellen Theme setzen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LoadThemeColors(object sender, System.EventArgs e)
		{
			// The gradient start and end colours of captionPanel are read from the current theme
			// each time this handler runs.
			Crownwood.DotNetMagic.Common.ThemeColorHelper colHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
			captionPanel.Farbe1 = colHelper.CaptionColor1();
			captionPanel.Farbe2 = colHelper.CaptionColor2();
		}

		/// <summary>
		/// Wechsel auf Speichern durch den Benutzer bestätigen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConfirmUserSaveChange(object sender, System.EventArgs e)
		{
			// A false isUpdating means user-controlled saving is not yet the active mode, so the
			// switch has to be confirmed.
			if (isUpdating == false)
			{
				// If the user cancels, autoSaveRadio is checked again and no flag changes.
				if (MessageBox.Show(resourceManager.GetString("frmSettings.ChangeSavingMethod"),resourceManager.GetString("frmSettings.Notice"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					// autoSaveRequested is assigned before the defaults are restored, so the call
					// below runs with the new value already in place.
					autoSaveRequested = true;
					// Confirming a new saving method resets every setting to its default value.
					this.btnSetAllDefault_Click(sender, e);
					// isUpdating is raised before anyDateRadio is checked. If checking it raises
					// this handler again, the method then returns without a second prompt.
					isUpdating = true;
					autoSaveChecked = false;
					// With isUpdating true and autoSaveChecked false, the flags now mark
					// user-controlled saving as the current mode.
					anyDateRadio.Checked = true;
				}
				else
					autoSaveRadio.Checked = true;
			}
		}

		/// <summary>
		/// Wechsel auf Sofort Speichern bestätigen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConfirmAutoSaveChange(object sender, System.EventArgs e)
		{
			// This handler mirrors ConfirmUserSaveChange, guarded by autoSaveChecked instead. If
			// the user cancels, anyDateRadio is checked again.
			if (autoSaveChecked == false)
			{
				if (MessageBox.Show(resourceManager.GetString("frmSettings.ChangeSavingMethod"), resourceManager.GetString("frmSettings.Notice"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					// Here autoSaveRequested goes back to false, and it is set before the defaults
					// are restored.
					autoSaveRequested = false;
					this.btnSetAllDefault_Click(sender, e);
					autoSaveChecked = true;
					// autoSaveChecked is set before autoSaveRadio is checked, so a repeated call
					// skips the prompt. isUpdating is cleared so a later switch back to user
					// saving asks again.
					isUpdating = false;
					autoSaveRadio.Checked = true;
				}
				else
					anyDateRadio.Checked = true;
			}
		}

		/// <summary>
		/// Status Speichern durch den Benutzer übernehmen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SyncUserSaveState(object sender, System.EventArgs e)
		{
			// isUpdating is copied straight from the radio state, so after any check change it
			// matches anyDateRadio whatever the prompts did.
			isUpdating = anyDateRadio.Checked;
		}

		/// <summary>
		/// Status Sofort Speichern übernehmen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SyncAutoSaveState(object sender, System.EventArgs e)
		{
			// autoSaveChecked is copied the same way from autoSaveRadio.
			autoSaveChecked = autoSaveRadio.Checked;
		}

		/// <summary>
		/// Mausklick merken
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MarkMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// isLoading is only set here, never cleared, so it stays true after the first mouse
			// press.
			isLoading = true;
		}

		/// <summary>
		/// Änderung merken
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MarkChangeOccurred(object sender, System.EventArgs e)
		{
			// isClosing is only set here and stays true once any change has been recorded.
			isClosing = true;
		}

	#endregion
	}
}
