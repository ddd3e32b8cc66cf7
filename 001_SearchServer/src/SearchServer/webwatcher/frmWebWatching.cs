/*
 * Drives a multi-step dialog that registers websites for crawling, edits their per-site options
 * and runs the crawl and index import. OnStartClick normalizes the typed address and asks
 * FindStartPage to download the page. FindStartPage follows a meta refresh or collects frame
 * sources. OnStartClick then turns the found URLs into base addresses, stores a new site in
 * SiteStore and refills the two parallel list boxes. SaveEntryFromForm and LoadEntryToForm copy a
 * SiteSettings object to and from the option controls; together with OnRemoveClick and OnNextStep
 * they rely on the shared selectedIndex field. OnStartIndexing builds status rows with
 * CreateStatusRows, crawls each active site with a LinkCrawler, imports and saves the results, and
 * then releases the rows with DisposeStatusRows.
 */
namespace BrameRia.WebWatcher
{
   using System;
   using System.Collections;
   using System.Drawing;
   using System.IO;
   using System.Resources;
   using System.Web;
   using System.Windows.Forms;
   using DalbeLia.SearchServer;
   using BrameRia.Connection;
   using BrameRia.ShowBusy;

   /// <summary>
   /// Dialog zum Erfassen und Indizieren von Webseiten.
   /// </summary>
   public partial class SiteIndexForm : Form
   {
      /// <summary>
      /// Checks the URL and add child URLs to Websitelist
      /// </summary>
      /// <param name="sender">Sender of the event</param>
      /// <param name="e">Eventarguments of the EventHandler</param>
      private void OnStartClick(object sender, EventArgs e)
      {
         // Reset stays disabled and the wait cursor stays on for the whole handler; every return
         // path below restores both, so any new early return must do the same.
         resetButton.Enabled = false;
         this.Cursor = Cursors.WaitCursor;

         string cmfort = urlTextBox.Text.Trim();
         // Input shorter than three characters after trimming counts as no address, and the
         // handler leaves without changing anything.
         if (cmfort.Length < 3) {
            resetButton.Enabled = true;
            this.Cursor = Cursors.Default;
            return;
         }
         if (urlTextBox.Text.ToLower().IndexOf("http://") < 0 && urlTextBox.Text.ToLower().IndexOf("https://") < 0) {
            cmfort = "http://" + cmfort;
         }

         // The Uri supplies AbsoluteUri, the canonical form used below as the site key, and
         // Authority, the host part used for the root entry.
         Uri tempURI = CreateUri(cmfort);
         cmfort = tempURI.AbsoluteUri;

         SortedList foundURLs = new SortedList();
         SortedList temp_URL = new SortedList();
         temp_URL.Add("http://" + tempURI.Authority, "");

         // FindStartPage returns the meta-refresh target, a frame-derived start, or the input
         // itself; foundURLs comes back empty when the page could not be loaded, and then cmfort
         // keeps the normalized address.
         string strCuriousURL = FindStartPage(cmfort, out foundURLs);
         // Only a single candidate replaces the site address; with several frame candidates the
         // typed address stays the key and the candidates only feed temp_URL.
         if (foundURLs.Count == 1) {
            // PostProcessing to call the servers main directory !
            if (strCuriousURL.IndexOf("http://") < 0) {
               strCuriousURL = "http://" + strCuriousURL;
            }
            cmfort = strCuriousURL;
         }

         for (int i = 0; i < foundURLs.Count; i++) {
            string key = (string)foundURLs.GetKey(i);
            string postproc_key = key;
            if (key.StartsWith("http://")) {
               key = key.Substring(7);
            }
            if (key.StartsWith("https://")) {
               key = key.Substring(8);
            }
            string[] path = key.Split('/');
            key = "";
            if (path.Length > 1) {
               for (int j = 0; j < path.Length - 1; j++) {
                  key += "/" + path[j];
               }
               // Fall: Pfad endet mit einer Datei, z.B. index.asp
               if (path[path.Length - 1].IndexOf(".") < 0) {
                  key += "/" + path[path.Length - 1];
               }
            } else {
               key = path[0];
            }
            if (key.IndexOf("http://") < 0) {
               key = "http://" + key;
            }
            // The leading slash built by the loop doubles up after the prefix; this collapses
            // "///" back to "//".
            key = key.Replace("///", "//");

            // SortedList.Add throws on a duplicate key, so each base address is added only once;
            // the console line traces the mapping from candidate to base address.
            if (temp_URL.IndexOfKey(key) < 0) {
               temp_URL.Add(key, "");
               Console.WriteLine("PP: " + key + " " + postproc_key);
            }
         }
         foundURLs.Clear();

         urlTextBox.Text = "";

         //Gefundenen URL per MouseClick zur Webserviceliste hinzufügen
         if (SiteStore.Sites.IndexOfKey(cmfort) > -1) {
            resetButton.Enabled = true;
            this.Cursor = Cursors.Default;
            return;
         }
         // The new site is stored under cmfort, together with the collected base addresses in
         // temp_URL.
         SiteStore.SiteSettings wsli = SiteStore.AddSite(cmfort, false, "", temp_URL);

         urlTextBox.Text = "";
         // isLoading stays true while both list boxes are rebuilt and their selection is set; it
         // is cleared only after index 0 is selected.
         isLoading = true;
         siteCheckedListBox.Items.Clear();
         pageListBox.Items.Clear();
         // Both list boxes are filled in SiteStore.Sites order, so an index means the same site in
         // each list and in the store; the checked state mirrors IsActive.
         for (int cnt = 0; cnt < SiteStore.Sites.Count; cnt++) {
            wsli = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(cnt);
            string temp = wsli.Url;
            siteCheckedListBox.Items.Add(temp, wsli.IsActive);
            pageListBox.Items.Add(temp);
         }

         // Selection returns to index 0, so after an add the options panel shows the first stored
         // site, which is not necessarily the one just added.
         selectedIndex = 0;
         siteCheckedListBox.SelectedIndex = 0;
         pageListBox.SelectedIndex = 0;
         isLoading = false;
         // The store is saved before the first entry is loaded into the option controls.
         SiteStore.Save();
         wsli = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(0);
         LoadEntryToForm(wsli);
         resetButton.Enabled = true;
         this.Cursor = Cursors.Default;
      }

      /// <summary>
      /// Recursiv URLs analysieren
      /// </summary>
      /// <param name="newURL">String of the URL</param>
      private string FindStartPage(string newURL, out SortedList foundURLs)
      {
         // foundURLs is created first, so even the early return for an empty page hands back an
         // empty list rather than null.
         foundURLs = new SortedList();
         // rueckgabe holds the input URL unless a meta refresh or a bare-file frame returns
         // earlier with another value.
         string rueckgabe = newURL;
         string uri = newURL;
         string endhost = newURL;

         SortedList liste = new SortedList();

         if (uri.StartsWith("http://")) {
            uri = uri.Substring(7);
         }
         if (uri.StartsWith("https://")) {
            uri = uri.Substring(8);
         }

         // endhost is the host without a scheme; the frame pass below uses it to rebuild relative
         // frame sources.
         int pos = uri.IndexOf("/");
         if (pos > 0) {
            // Pfad vorhanden 
            // z.B. http://www.test.de oder http://www.test.de/Docs
            endhost = uri.Substring(0, pos);
         } else {
            // Kein Pfad vorhanden 
            // z.B. http://www.test.de
            endhost = uri;
         }

         //---------------------------------------------------------------------------------------------
         // Eine Hilfsdatei anlegen
         string tempfilename = System.IO.Path.GetTempFileName();

         // Den Webserver abrufen und die neue Webseite in die Hilfsdatei schreiben
         ServerConnection connection = serverConnection;
         // The page is written to a temporary file and read back as UTF-8; the returned headers
         // are not used afterwards.
         string requestUrl = newURL;
         string targetFile = tempfilename;
         System.Collections.Specialized.NameValueCollection headers = null;
         connection.HttpGetWWWRequestBytes(requestUrl, targetFile, out headers);
         string hilf = ServerUtilities.ReadFileAsUtf8(tempfilename);
         // Lowercasing makes the tag and attribute searches case-insensitive, but it also
         // lowercases every URL taken from the page.
         hilf = hilf.ToLower();

         // An empty read counts as no page: a message box is shown and "" is returned with
         // foundURLs empty.
         if (hilf == "") {
            // --- ERROR MELDUNG ---
            //Hole die Webseiten Seite mit dem Search Server ab. ![TIME-OUT-ERROR]
            MessageBox.Show("Unter dieser Adresse ist leider keine Seite zu finden!", "Keine Seite gefunden!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return "";
         }

         // Es wird die Webseite nach <meta> Tags durchsucht. Ist ein solches für die Umleitung
         // einer URL vorhanden wird als
         int pos0 = 0;
         // Each "<meta" up to the next ">" is cut out; only a tag containing both "http-equiv" and
         // "url" is used, and the first such tag ends the method.
         int pos1 = hilf.IndexOf("<meta", pos0);
         int pos2 = 0;

         string sh = "";

         while (pos1 > -1) {
            pos2 = hilf.IndexOf(">", pos1);
            if (pos2 < 0) {
               break;
            }
            sh = hilf.Substring(pos1, pos2 - pos1);
            sh = sh.Replace("<meta ", "");
            if (sh.IndexOf("http-equiv") > -1) {
               int pos3 = sh.IndexOf("url");
               // Wenn pos3 größer null ist dann gefunden
               if (pos3 > -1) {
                  // Trace: for content="0; url=start/index.asp" the text after "url" is
                  // `=start/index.asp"`. Removing quotes and then every "=" gives
                  // "start/index.asp". Every "=" in a query string is removed as well.
                  string todo = sh.Substring(pos3 + 3).Trim();
                  todo = todo.Replace("\"", "");
                  todo = todo.Replace("=", "");
                  if (todo.StartsWith("http://")) {
                     todo = todo.Substring(7);
                  }
                  if (todo.StartsWith("https://")) {
                     todo = todo.Substring(8);
                  }
                  string[] so = todo.Split('/');

                  if (so[0].IndexOf(".") < 0) {
                     todo = newURL;
                     if (todo.EndsWith("/")) {
                        todo = todo.Substring(0, todo.Length - 1);
                     }

                     for (int cnt = 0; cnt < so.Length; cnt++) {
                        todo += "/" + so[cnt];
                     }
                  }

                  // Fall: nur ein Dateiname, z.B. index.asp
                  if (so.Length == 1 && so[0].IndexOf(".") > -1) {
                     if (newURL.EndsWith("/")) {
                        newURL = newURL.Substring(0, newURL.Length - 1);
                     }
                     rueckgabe = newURL + "/" + todo;
                     foundURLs.Add(rueckgabe, "");
                     return rueckgabe;
                  }
                  rueckgabe = todo;
                  foundURLs.Add(rueckgabe, "");
                  return rueckgabe;
               }
            }
            // The search resumes after the closing ">" of the tag just examined.
            pos0 = pos2 + 1;
            pos1 = hilf.IndexOf("<meta", pos0);
         }
         //---------------------------------------------------------------------------------------------

         //---------------------------------------------------------------------------------------------
         // Ist die URL falsch z.B. http://www.test.de/Docs2 dann wird die Startseite herausgesucht
         // und alle <frame src="URL-> Angaben werden in ein temporäres Array geschrieben
         pos0 = 0;
         // This second pass over the same text also matches "<frameset", which is used only if its
         // tag text contains "src".
         pos1 = hilf.IndexOf("<frame", pos0);
         pos2 = 0;        

         while (pos1 > -1) {
            pos2 = hilf.IndexOf(">", pos1);
            if (pos2 < 0) {
               break;
            }
            sh = hilf.Substring(pos1, pos2 - pos1);
            sh = sh.Replace("<frame ", "");
            if (sh.IndexOf("src") > -1) {
               int pos3 = sh.IndexOf("src");
               // Wenn pos3 größer null ist dann gefunden
               if (pos3 > -1) {
                  // Extraction works as for meta tags and then cuts at the first space. Trace:
                  // `src="main.asp" name="main"` becomes `main.asp namemain` and then "main.asp".
                  string todo = sh.Substring(pos3 + 3).Trim();
                  todo = todo.Replace("\"", "");
                  todo = todo.Replace("=", "");
                  if (todo.StartsWith("http://")) {
                     todo = todo.Substring(7);
                  }
                  if (todo.StartsWith("https://")) {
                     todo = todo.Substring(8);
                  }
                  int space = todo.IndexOf(" ");
                  if (space > 0) {
                     todo = todo.Substring(0, space);
                  }
                  if (todo.Substring(0, 2) == "./") {
                     todo = newURL + "/" + todo.Substring(2);
                  }
                  string[] so = todo.Split('/');

                  if (so[0].IndexOf(".") < 0) {
                     todo = endhost;
                     for (int cnt = 0; cnt < so.Length - 1; cnt++) {
                        todo += "/" + so[cnt];
                     }
                     if (so[so.Length - 1].IndexOf(".") < 0) {
                        todo += "/" + so[so.Length - 1];
                     }
                  }

                  // Fall: nur ein Dateiname, z.B. index.asp
                  if (so.Length == 1 && so[0].IndexOf(".") > -1) {
                     rueckgabe = endhost;
                     if (foundURLs.IndexOfKey(rueckgabe) < 0) {
                        foundURLs.Add(rueckgabe, "");
                     }
                     return rueckgabe;
                  }

                  int slashPos = todo.LastIndexOf("/");
                  string post = todo.Substring(0, slashPos);

                  if (so[so.Length - 1].IndexOf(".") < 0) {
                     post += "/" + so[so.Length - 1];
                  }

                  // liste is keyed by the rebuilt source, and the first post stored for a key
                  // wins.
                  if (liste.IndexOfKey(todo) < 0) {
                     liste.Add(todo, post);
                  }
               }
            }
            pos0 = pos2 + 1;
            pos1 = hilf.IndexOf("<frame", pos0);
         }
         //***************************************************************
         
         if (liste.Count > 0) {
            // Das erste Element in der Liste sollte FRAMESET
            string result = "";

            SortedList templist = new SortedList();
            SortedList temphost = new SortedList();

            for (int cnt = 0; cnt < liste.Count; cnt++) {
               string toadd = (string)liste.GetByIndex(cnt);
               if (templist.IndexOfKey(toadd) < 0) {
                  // URL fügt nur die GetByIndex-URL ein 
                  // z.B. src="http://www.test.de/intern/News.asp"
                  templist.Add(toadd, "");
                  result += toadd + "\n";
                  if (foundURLs.IndexOfKey(toadd) < 0) {
                     foundURLs.Add(toadd, "");
                  }
               }

               // Erzeuge Toplevel URL
               int foundPos = toadd.IndexOf("/");
               // The cut is made at the first slash, so a value without a scheme is reduced to its
               // host.
               if (foundPos > -1) {
                  // Toplevel URL aus src="http://www.test.de/intern/News.asp" machen 
                  // also auf http://www.test.de/intern/
                  toadd = toadd.Substring(0, foundPos);
               
               }
               if (temphost.IndexOfKey(toadd) < 0) {
                  temphost.Add(toadd, "");
                  if (foundURLs.IndexOfKey(toadd) < 0) {
                     foundURLs.Add(toadd, "");
                  }
               }
            }


         }
         // rueckgabe, still the input URL here, is always added; with no meta or frame match it is
         // the only entry, so OnStartClick's single-candidate branch takes it back unchanged.
         if (foundURLs.IndexOfKey(rueckgabe) < 0) {
            foundURLs.Add(rueckgabe, "");
         }
         return rueckgabe;
      }

      /// <summary>
      /// Auswahl der Seitenliste übernehmen.
      /// </summary>
      /// <param name="sender">Sender of the event</param>
      /// <param name="e">Eventarguments of the EventHandler</param>
      private void SyncListSelection(object sender, EventArgs e)
      {
         // The two lists share indexes because both are filled in SiteStore order, so copying the
         // index selects the same site.
         siteCheckedListBox.SelectedIndex = pageListBox.SelectedIndex;
      }

      /// <summary>
      /// Abrufen der Einstellungen aus dem Dialog
      /// </summary>
      private SiteStore.SiteSettings SaveEntryFromForm(int index, SiteStore.SiteSettings webserver)
      {
         // Each option control is copied onto the passed object, which is then written back at
         // index in SiteStore.Sites; the caller must pass the index the object was read from.
         webserver.IgnoreRobots = ignoreRobotsCheckBox.Checked;
         webserver.Compress = compressCheckBox.Checked;
         webserver.SaveText = saveTextCheckBox.Checked;
         webserver.SaveHtml = saveHtmlCheckBox.Checked;
         webserver.Verbose = verboseCheckBox.Checked;
         webserver.WriteLog = logCheckBox.Checked;
         webserver.SendReport = notifyCheckBox.Checked;
         webserver.Advanced = advancedCheckBox.Checked;
         webserver.AdvancedOptions = advancedTextBox.Text;
         webserver.SearchPdf = searchPdfCheckBox.Checked;
         webserver.SearchImages = searchImagesCheckBox.Checked;
         webserver.FollowLinks = followLinksCheckBox.Checked;
         webserver.Port = portTextBox.Text;
         webserver.Host = hostTextBox.Text;
         webserver.SameDomainOnly = sameDomainCheckBox.Checked;
         webserver.Recursive = recursiveCheckBox.Checked;
         webserver.UseProxy = useProxyCheckBox.Checked;
         webserver.Server = serverTextBox.Text;

         try {
            // Any text that does not parse as an Int32 (empty, letters or overflow) falls back to
            // 10; LoadEntryToForm writes Timeout back into the same box.
            webserver.Timeout = Convert.ToInt32(proxyTextBox.Text);
         }
         catch {
            webserver.Timeout = 10;
         }

         // Writing back by index keeps the store order, so the list box indexes stay valid.
         SiteStore.Sites.SetByIndex(index, webserver);
         return webserver;
      }

      /// <summary>
      /// Show the settings of the selected site -> webserver
      /// </summary>
      /// <param name="webserver">Webserver to change</param>
      private void LoadEntryToForm(SiteStore.SiteSettings webserver)
      {
         // This is the mirror of SaveEntryFromForm and covers the same nineteen settings; a
         // setting added to one method must be added to the other.
         ignoreRobotsCheckBox.Checked = webserver.IgnoreRobots;
         compressCheckBox.Checked = webserver.Compress;
         saveTextCheckBox.Checked = webserver.SaveText;
         saveHtmlCheckBox.Checked = webserver.SaveHtml;
         verboseCheckBox.Checked = webserver.Verbose;
         logCheckBox.Checked = webserver.WriteLog;
         notifyCheckBox.Checked = webserver.SendReport;
         advancedCheckBox.Checked = webserver.Advanced;
         advancedTextBox.Text = webserver.AdvancedOptions;
         searchImagesCheckBox.Checked = webserver.SearchImages;
         followLinksCheckBox.Checked = webserver.FollowLinks;
         searchPdfCheckBox.Checked = webserver.SearchPdf;
         portTextBox.Text = webserver.Port;
         hostTextBox.Text = webserver.Host;
         sameDomainCheckBox.Checked = webserver.SameDomainOnly;
         recursiveCheckBox.Checked = webserver.Recursive;
         useProxyCheckBox.Checked = webserver.UseProxy;
         serverTextBox.Text = webserver.Server;
         proxyTextBox.Text = webserver.Timeout.ToString();
      }

      /// <summary>
      /// Delete Webserver
      /// </summary>
      /// <param name="sender">Sender of the event</param>
      /// <param name="e">Eventarguments of the EventHandler</param>
      private void OnRemoveClick(object sender, System.EventArgs e)
      {
         // Removal acts on the shared selectedIndex, not on the current list box selection; -1
         // means there is nothing to remove.
         int index = selectedIndex;
         // Beende Funktion wenn kein webserver zu löschen ist
         if (index < 0) return;
         // Removing the last site clears both lists and the store, and sets selectedIndex to -1 so
         // that OnNextStep skips writing options back.
         if (SiteStore.Sites.Count == 1) {
            siteCheckedListBox.Items.Clear();
            pageListBox.Items.Clear();
            SiteStore.Sites.Clear();
            selectedIndex = -1;
            return;
         }
         siteCheckedListBox.SelectedIndex = 0;
         // The same index is removed from both list boxes and the store, which keeps the three
         // aligned.
         siteCheckedListBox.Items.RemoveAt(index);
         pageListBox.Items.RemoveAt(index);
         SiteStore.SiteSettings temp_WEB = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(index);
         SiteStore.Sites.RemoveAt(index);
         // After a removal the form always shows the first remaining site.
         selectedIndex = 0;
         SiteStore.Save();
         temp_WEB = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(0);
         LoadEntryToForm(temp_WEB);
         this.Refresh();

      }
      private void CreateStatusRows()
      {
         // Builds five status rows, each with a caption label, a text box, a value label and a
         // busy bar, all styled from the shared "txtBox0", "lblStatus0" and "lblSitename0"
         // resource entries. The arrays are fields that OnStartIndexing and DisposeStatusRows also
         // use.
         ResourceManager temp_Res_Man = new ResourceManager(typeof(SiteIndexForm));
         busyIndicators = new BusyBar[5];
         inputTextBoxes = new TextBox[5];
         valueLabels = new Label[5];
         captionLabels = new Label[5];

         // These offsets do not change inside the loop, so all five rows get the same coordinates:
         // caption (20,24), text box (20,44), value label (556,46), bar (20,64).
         int TextBoxHeight = 24;
         int TextBoxLeftPos = 20;
         for (int x = 0; x < 5; x++) {
            int pos = x;
            busyIndicators[pos] = new BusyBar();
            inputTextBoxes[pos] = new TextBox();
            valueLabels[pos] = new Label();
            captionLabels[pos] = new Label();
            // 
            // txtBox0
            // 
            this.inputTextBoxes[pos].AccessibleDescription = temp_Res_Man.GetString("txtBox0.AccessibleDescription");
            this.inputTextBoxes[pos].AccessibleName = temp_Res_Man.GetString("txtBox0.AccessibleName");
            this.inputTextBoxes[pos].Anchor = ((AnchorStyles)(temp_Res_Man.GetObject("txtBox0.Anchor")));
            this.inputTextBoxes[pos].AutoSize = ((bool)(temp_Res_Man.GetObject("txtBox0.AutoSize")));
            this.inputTextBoxes[pos].BackgroundImage = ((Image)(temp_Res_Man.GetObject("txtBox0.BackgroundImage")));
            this.inputTextBoxes[pos].Dock = ((DockStyle)(temp_Res_Man.GetObject("txtBox0.Dock")));
            this.inputTextBoxes[pos].Enabled = ((bool)(temp_Res_Man.GetObject("txtBox0.Enabled")));
            this.inputTextBoxes[pos].Font = ((Font)(temp_Res_Man.GetObject("txtBox0.Font")));
            this.inputTextBoxes[pos].ImeMode = ((ImeMode)(temp_Res_Man.GetObject("txtBox0.ImeMode")));
            this.inputTextBoxes[pos].Location = new System.Drawing.Point(TextBoxLeftPos, TextBoxHeight+20);
            this.inputTextBoxes[pos].MaxLength = ((int)(temp_Res_Man.GetObject("txtBox0.MaxLength")));
            this.inputTextBoxes[pos].Multiline = ((bool)(temp_Res_Man.GetObject("txtBox0.Multiline")));
            this.inputTextBoxes[pos].Name = "txtBox" + (pos + 1);
            this.inputTextBoxes[pos].PasswordChar = ((char)(temp_Res_Man.GetObject("txtBox0.PasswordChar")));
            this.inputTextBoxes[pos].RightToLeft = ((RightToLeft)(temp_Res_Man.GetObject("txtBox0.RightToLeft")));
            this.inputTextBoxes[pos].ScrollBars = ((ScrollBars)(temp_Res_Man.GetObject("txtBox0.ScrollBars")));
            this.inputTextBoxes[pos].Size = new System.Drawing.Size(528, 16);
            this.inputTextBoxes[pos].TabIndex = ((int)(temp_Res_Man.GetObject("txtBox0.TabIndex")));
            this.inputTextBoxes[pos].Text = "";
            this.inputTextBoxes[pos].TextAlign = ((HorizontalAlignment)(temp_Res_Man.GetObject("txtBox0.TextAlign")));
            this.inputTextBoxes[pos].Visible = ((bool)(temp_Res_Man.GetObject("txtBox0.Visible")));
            this.inputTextBoxes[pos].WordWrap = ((bool)(temp_Res_Man.GetObject("txtBox0.WordWrap")));
            // 
            // lblStatus0
            // 
            this.valueLabels[pos].AccessibleDescription = temp_Res_Man.GetString("lblStatus0.AccessibleDescription");
            this.valueLabels[pos].AccessibleName = temp_Res_Man.GetString("lblStatus0.AccessibleName");
            this.valueLabels[pos].Anchor = ((AnchorStyles)(temp_Res_Man.GetObject("lblStatus0.Anchor")));
            this.valueLabels[pos].AutoSize = ((bool)(temp_Res_Man.GetObject("lblStatus0.AutoSize")));
            this.valueLabels[pos].Dock = ((DockStyle)(temp_Res_Man.GetObject("lblStatus0.Dock")));
            this.valueLabels[pos].Enabled = ((bool)(temp_Res_Man.GetObject("lblStatus0.Enabled")));
            this.valueLabels[pos].Font = ((Font)(temp_Res_Man.GetObject("lblStatus0.Font")));
            this.valueLabels[pos].Image = ((Image)(temp_Res_Man.GetObject("lblStatus0.Image")));
            this.valueLabels[pos].ImageAlign = ((ContentAlignment)(temp_Res_Man.GetObject("lblStatus0.ImageAlign")));
            this.valueLabels[pos].ImageIndex = ((int)(temp_Res_Man.GetObject("lblStatus0.ImageIndex")));
            this.valueLabels[pos].ImeMode = ((ImeMode)(temp_Res_Man.GetObject("lblStatus0.ImeMode")));
            this.valueLabels[pos].Location = new System.Drawing.Point( TextBoxLeftPos+536, TextBoxHeight + 22);
            this.valueLabels[pos].Name = "lblStatus" + (pos + 1);
            this.valueLabels[pos].RightToLeft = ((RightToLeft)(temp_Res_Man.GetObject("lblStatus0.RightToLeft")));
            this.valueLabels[pos].Size = new System.Drawing.Size(80, 16);
            this.valueLabels[pos].TabIndex = ((int)(temp_Res_Man.GetObject("lblStatus0.TabIndex")));
            this.valueLabels[pos].Text = "";
            temp_Res_Man.GetString("lblStatus0.Text");
            this.valueLabels[pos].TextAlign = ((ContentAlignment)(temp_Res_Man.GetObject("lblStatus0.TextAlign")));
            this.valueLabels[pos].Visible = ((bool)(temp_Res_Man.GetObject("lblStatus0.Visible")));
            // 
            // lblSitename0
            // 
            this.captionLabels[pos].AccessibleDescription = temp_Res_Man.GetString("lblSitename0.AccessibleDescription");
            this.captionLabels[pos].AccessibleName = temp_Res_Man.GetString("lblSitename0.AccessibleName");
            this.captionLabels[pos].Anchor = ((AnchorStyles)(temp_Res_Man.GetObject("lblSitename0.Anchor")));
            this.captionLabels[pos].AutoSize = ((bool)(temp_Res_Man.GetObject("lblSitename0.AutoSize")));
            this.captionLabels[pos].Dock = ((DockStyle)(temp_Res_Man.GetObject("lblSitename0.Dock")));
            this.captionLabels[pos].Enabled = ((bool)(temp_Res_Man.GetObject("lblSitename0.Enabled")));
            this.captionLabels[pos].Font = ((Font)(temp_Res_Man.GetObject("lblSitename0.Font")));
            this.captionLabels[pos].Image = ((Image)(temp_Res_Man.GetObject("lblSitename0.Image")));
            this.captionLabels[pos].ImageAlign = ((ContentAlignment)(temp_Res_Man.GetObject("lblSitename0.ImageAlign")));
            this.captionLabels[pos].ImageIndex = ((int)(temp_Res_Man.GetObject("lblSitename0.ImageIndex")));
            this.captionLabels[pos].ImeMode = ((ImeMode)(temp_Res_Man.GetObject("lblSitename0.ImeMode")));
            this.captionLabels[pos].Location = new System.Drawing.Point(TextBoxLeftPos,TextBoxHeight);
            this.captionLabels[pos].Name = "lblSitename" + (pos + 1);
            this.captionLabels[pos].RightToLeft = ((RightToLeft)(temp_Res_Man.GetObject("lblSitename0.RightToLeft")));
            this.captionLabels[pos].Size = new System.Drawing.Size(528, 16);
            this.captionLabels[pos].TabIndex = ((int)(temp_Res_Man.GetObject("lblSitename0.TabIndex")));
            this.captionLabels[pos].Text ="";
            temp_Res_Man.GetString("lblSitename0.Text");
            this.captionLabels[pos].TextAlign = ((ContentAlignment)(temp_Res_Man.GetObject("lblSitename0.TextAlign")));
            this.captionLabels[pos].Visible = ((bool)(temp_Res_Man.GetObject("lblSitename0.Visible")));
            // 
            // colorFadeBusyBar1
            // 
            this.busyIndicators[pos].BackColor = System.Drawing.SystemColors.Control;
            this.busyIndicators[pos].BorderStyle3D = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.busyIndicators[pos].UnusedColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
            // Each bar starts hidden with Position -1; OnStartIndexing makes it visible and starts
            // it.
            this.busyIndicators[pos].Position = -1;
            this.busyIndicators[pos].ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
            this.busyIndicators[pos].Location = new System.Drawing.Point(TextBoxLeftPos, TextBoxHeight + 40);
            this.busyIndicators[pos].Name = "colorFadeBusyBar1";
            this.busyIndicators[pos].ShowPercent = false;
            this.busyIndicators[pos].Fade = true;
            this.busyIndicators[pos].Size = new System.Drawing.Size(528, 16);
            this.busyIndicators[pos].StepSize = 5;
            this.busyIndicators[pos].Interval = 50;
            this.busyIndicators[pos].TabIndex = 7;
            this.busyIndicators[pos].Visible = false;
            // Now add the controls to the panel
            this.optionsListPanel.Controls.Add(captionLabels[pos]);            
            this.optionsListPanel.Controls.Add(valueLabels[pos]);
            this.optionsListPanel.Controls.Add(inputTextBoxes[pos]);
            this.optionsListPanel.Controls.Add(busyIndicators[pos]);
        }
      }

      /// <summary>
      /// Entfernt die Statuszeilen wieder.
      /// </summary>
      private void DisposeStatusRows()
      {
         // The panel is emptied first, then the array slots are cleared; only the busy bars are
         // disposed explicitly. CreateStatusRows must have run before, because the loop indexes
         // all five array slots.
         optionsListPanel.Controls.Clear();
         for (int x = 0; x < 5; x++) {
            int pos = x;
            inputTextBoxes[x] = null;
            valueLabels[x] = null;
            captionLabels[x] = null;
            this.busyIndicators[pos].Dispose();
            busyIndicators[pos] = null;
         }
      }

      /// <summary>
      /// Import the selection of webservers
      /// </summary>
      /// <param name="sender">Sender of the event</param>
      /// <param name="e">Eventarguments of the EventHandler</param>
      public void OnStartIndexing(object sender, EventArgs e)
      {
         // isIndexing and CancelRequested are set for the duration of the run; isIndexing is
         // cleared only at the end.
         isIndexing = true;
         CancelRequested = false;
         this.btnConfirm.Enabled = false;
         btnEnde.Visible = false;
         cancelButton.Enabled = true;
         cancelButton.Visible = true;
         pauseButton.Enabled = false;
         descriptionTextBox.Clear();
         descriptionTextBox.Text = resourceManager.GetString("WebWatcher.StartWebWatching");
         taskProgressBar.Visible = false;
         // The server login is ensured and the FTP connection opened before any crawl; it is
         // closed after the site loop.
         if (serverConnection.IsServerLoginOK() == false) {
            serverConnection.ServerAutoLogin();
         }
         serverConnection.ConnectFTPServer();

         int BusyStatusbarPos = -1;

         // Create the needed status bars for the passes
         CreateStatusRows();
         // Only active sites are crawled, one after another on this thread. BusyStatusbarPos is
         // set to 0 for each active site, so every site reuses row 0 and rows 1 to 4 stay hidden.
         for (int cnt = 0; cnt < SiteStore.Sites.Count; cnt++) {
            SiteStore.SiteSettings temp_WEB = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(cnt);
            if (temp_WEB.IsActive) {
               BusyStatusbarPos = 0;

               if (BusyStatusbarPos > -1) {
                  // Make the Elements Visible
                  captionLabels[BusyStatusbarPos].Visible = true;
                  valueLabels[BusyStatusbarPos].Visible = true;
                  inputTextBoxes[BusyStatusbarPos].Visible = true;
                  // Set the name of the site in the site label
                  captionLabels[BusyStatusbarPos].Text = temp_WEB.Url;
                  this.Refresh();
                  // Set the statusbar visible to the user
                  busyIndicators[BusyStatusbarPos].Visible = true;
                  // Start the Busybar Animation (Thread)
                  busyIndicators[BusyStatusbarPos].Start();
                  this.Refresh();                  
                  // DoEvents lets the form repaint and the bar start before CrawlSite runs on this
                  // thread.
                  Application.DoEvents();

                  // Create the webwatching pass object and start the file retrieval
                  LinkCrawler crawler = new LinkCrawler();
                  // The crawler gets the row's value label and text box as its output targets.
                  crawler.Initialize(temp_WEB, serverConnection, valueLabels[BusyStatusbarPos], inputTextBoxes[BusyStatusbarPos]);
                  crawler.CrawlSite();
               }
               // Stop the busy animation
               busyIndicators[BusyStatusbarPos].Stop();
               // Make it ready for the next pass (invisible)
               busyIndicators[BusyStatusbarPos].Visible = false;
            }
         }

         serverConnection.CloseFTPServer();
         progressTitleLabel.Visible = true;
         progressTitleLabel.Text = resourceManager.GetString("WebWatcher.BuildIndex");
         cancelButton.Enabled = false;

         // After all sites are crawled, the import runs with the task progress bar, and then
         // Settings.SaveAll stores the database.
         AutoImporter importer = new AutoImporter();
         taskProgressBar.Visible = true;
         importer.ImportAll(taskProgressBar, userNameTextBox);
         
         // Now save the database
         progressTitleLabel.Text = resourceManager.GetString("WebWatcher.SaveDatabase");
         taskProgressBar.Visible = false;
         // Status lines are placed before the existing text, so the newest message appears on top.
         descriptionTextBox.Text = resourceManager.GetString("WebWatcher.Saving") + " .....\n" + descriptionTextBox.Text;
         descriptionTextBox.Refresh();
         Application.DoEvents();
         Settings.SaveAll(false);
         descriptionTextBox.Text = resourceManager.GetString("WebWatcher.ImportComplete") + "\n" + descriptionTextBox.Text;
         descriptionTextBox.Refresh();

         //Enable the buttons ....
         pauseButton.Enabled = true;
         btnConfirm.Enabled = true;
         progressTitleLabel.Visible = false;
         btnConfirm.Visible = false;
         btnEnde.Visible = true;
         cancelButton.Enabled = false;
         isIndexing = false;
         // The status rows are removed only at the end of a completed run.
         DisposeStatusRows();
      }

      private void OnPlaceholderEvent(object sender, System.EventArgs e)
      {
      }

      /// <summary>
      /// Page Navigation
      /// </summary>
      /// <param name="sender">Sender of the event</param>
      /// <param name="e">Eventarguments of the EventHandler</param>
      private void OnNextStep(object sender, System.EventArgs e)
      {
         // currentStep runs from 1 to 4. Each branch selects tab index currentStep and then
         // increments it, so step 1 shows the second tab (index 1).
         if (currentStep == 1) {
            // Step 1 -> 2
            titleLabel.Text = stepTwoText;
            tabConSteps.SelectedIndex = currentStep;
            helpButton.Enabled = true;
            nextButton.Enabled = true;
            // On the address page, Enter activates resetButton.
            this.AcceptButton = this.resetButton;
            this.btnConfirm.Enabled = false;
            if (pageListBox.Items.Count > 0) {
               pageListBox.SelectedIndex = 0;
            }
            currentStep++;
         }
         else if (currentStep == 2) {
            // Step 2 -> 3
            titleLabel.Text = stepThreeText;
            tabConSteps.SelectedIndex = currentStep;
            helpButton.Enabled = true;
            nextButton.Enabled = true;
            this.btnConfirm.Enabled = false;
            currentStep++;
            this.AcceptButton = null;
         }
         else if (currentStep == 3) {
            // Step 3 -> 4
            if (selectedIndex > -1) {
               SiteStore.SiteSettings wsli_WEB = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(selectedIndex);
               wsli_WEB = SaveEntryFromForm(selectedIndex, wsli_WEB);
            }
            SiteStore.Save();
            titleLabel.Text = stepFourText;
            tabConSteps.SelectedIndex = currentStep;
            helpButton.Enabled = true;
            // On the last page Next is disabled, and Enter activates btnConfirm.
            nextButton.Enabled = false;
            this.btnConfirm.Enabled = true;
            currentStep++;
            this.AcceptButton = this.btnConfirm;
         }

         
      }
  
   }
}
