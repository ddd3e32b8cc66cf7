/*
 * Edits the per-site watch settings kept in SiteStore.Sites. The constructor fills a checked list
 * with each site's URL and active flag. Selecting a row first writes the controls back to the site
 * shown before, then loads the chosen site's options into the check boxes and text boxes. The
 * ItemCheck handler toggles IsActive on the entry at the same position, except while isInit is
 * set. Dispose writes the current row back and then calls SiteStore.Save, so edits reach storage
 * only when the form is disposed. List rows and store entries are matched by position, so both
 * must keep the same order.
 */
#undef DEBUG
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Management;
using System.Security.Principal;

namespace BrameRia.WebWatcher
{
	/// <summary>
	/// Summary for SiteOptionsForm
	/// </summary>
	public class SiteOptionsForm : Form
	{
        #region windwos forms generated code

        private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.CheckedListBox chklBoxPath;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage Allgemein;
		private System.Windows.Forms.Label lblPathInfo;
		private System.Windows.Forms.TabPage Links;
		private System.Windows.Forms.TabPage Images;
		private System.Windows.Forms.CheckBox chkOnlythis;
		private System.Windows.Forms.TabPage Action;
		private System.Windows.Forms.CheckBox chkLinkDeleteAdserv;
		private System.Windows.Forms.CheckBox chkLinkOnlySiteIntern;
		private System.Windows.Forms.CheckBox chkLinkOnlyDeeper;
		private System.Windows.Forms.CheckBox chkImgDeleteAdserv;
		private System.Windows.Forms.CheckBox chkImgDeleteImgWithLink;
		private System.Windows.Forms.CheckBox chkNoImages;
		private System.Windows.Forms.TextBox txtActionMail;
		private System.Windows.Forms.CheckBox chkActionMail;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.OpenFileDialog openHTML;
		private System.Windows.Forms.CheckBox chkExeZip;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkArchiv;
		private System.Windows.Forms.CheckBox chkVersioncontrol;
		private System.Windows.Forms.TextBox txtLoginUser;
		private System.Windows.Forms.TextBox txtLoginPassword;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkOnlyStartsiteLinks;
		private System.Windows.Forms.CheckBox chkOnlyPagelink;
		private System.Windows.Forms.CheckBox chkNoLinkText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True only while the constructor adds rows, so the ItemCheck events raised by adding
		/// pre-checked rows do not flip IsActive.
		/// </summary>
		private bool isInit = false;
		/// <summary>
		/// Position of the site whose options the controls currently show. It stays -1 until the
		/// first selection, so nothing is written back before options were loaded.
		/// </summary>
		private int intActIndex = -1;

		public SiteOptionsForm ()
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
			// Set before the fill loop because Items.Add with a checked state raises ItemCheck.
			isInit=true;
			
			//lade alle Sites in die ListBox
			for (int i=0;i<SiteStore.Sites.Count;i++)
			{
				SiteStore.SiteSettings ss =
					(SiteStore.SiteSettings)SiteStore.Sites.GetByIndex (i);
				// Sites flagged newSite are displayed with pathFix in front of their URL; all
				// others show the bare URL.
				if (!ss.newSite)
					chklBoxPath.Items.Add (ss.Url, ss.IsActive);
				else
					chklBoxPath.Items.Add (ss.pathFix + ss.Url, ss.IsActive);
			}
			
			// Selecting row 0 raises SelectedIndexChanged, which loads the first site into the
			// controls. With an empty store the controls keep their designer defaults.
			if (SiteStore.Sites.Count>0)
				chklBoxPath.SelectedIndex = 0;

			isInit = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			//aktuelle Einstellungen merken
			if ((intActIndex>-1) && (SiteStore.Sites.Count>intActIndex))
			{
				// The bounds check skips the write-back when intActIndex no longer points inside
				// the store, for example after the last site was deleted.
				SiteStore.SiteSettings site =
					(SiteStore.SiteSettings)SiteStore.Sites.GetByIndex (	intActIndex);				
				site = saveOptions (intActIndex, site);
			}
			// Runs on every Dispose call, whether or not disposing is true.
			SiteStore.Save ();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtPath = new System.Windows.Forms.TextBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.lblPath = new System.Windows.Forms.Label();
			this.chklBoxPath = new System.Windows.Forms.CheckedListBox();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Allgemein = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLoginPassword = new System.Windows.Forms.TextBox();
			this.txtLoginUser = new System.Windows.Forms.TextBox();
			this.chkVersioncontrol = new System.Windows.Forms.CheckBox();
			this.chkArchiv = new System.Windows.Forms.CheckBox();
			this.chkExeZip = new System.Windows.Forms.CheckBox();
			this.chkOnlythis = new System.Windows.Forms.CheckBox();
			this.Links = new System.Windows.Forms.TabPage();
			this.chkNoLinkText = new System.Windows.Forms.CheckBox();
			this.chkOnlyPagelink = new System.Windows.Forms.CheckBox();
			this.chkOnlyStartsiteLinks = new System.Windows.Forms.CheckBox();
			this.chkLinkOnlyDeeper = new System.Windows.Forms.CheckBox();
			this.chkLinkOnlySiteIntern = new System.Windows.Forms.CheckBox();
			this.chkLinkDeleteAdserv = new System.Windows.Forms.CheckBox();
			this.Images = new System.Windows.Forms.TabPage();
			this.chkNoImages = new System.Windows.Forms.CheckBox();
			this.chkImgDeleteImgWithLink = new System.Windows.Forms.CheckBox();
			this.chkImgDeleteAdserv = new System.Windows.Forms.CheckBox();
			this.Action = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.txtActionMail = new System.Windows.Forms.TextBox();
			this.chkActionMail = new System.Windows.Forms.CheckBox();
			this.lblPathInfo = new System.Windows.Forms.Label();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.openHTML = new System.Windows.Forms.OpenFileDialog();
			this.tabControl1.SuspendLayout();
			this.Allgemein.SuspendLayout();
			this.Links.SuspendLayout();
			this.Images.SuspendLayout();
			this.Action.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(16, 25);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(488, 20);
			this.txtPath.TabIndex = 0;
			this.txtPath.Text = "";
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Enabled = false;
			this.cmdBrowse.Location = new System.Drawing.Point(256, 0);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(40, 16);
			this.cmdBrowse.TabIndex = 1;
			this.cmdBrowse.Text = "Browse";
			this.cmdBrowse.Visible = false;
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// lblPath
			// 
			this.lblPath.Location = new System.Drawing.Point(0, 8);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(64, 11);
			this.lblPath.TabIndex = 2;
			this.lblPath.Text = "New Site";
			this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chklBoxPath
			// 
			this.chklBoxPath.Location = new System.Drawing.Point(16, 104);
			this.chklBoxPath.Name = "chklBoxPath";
			this.chklBoxPath.Size = new System.Drawing.Size(344, 259);
			this.chklBoxPath.TabIndex = 4;
			this.chklBoxPath.SelectedIndexChanged += new System.EventHandler(this.chklBoxPath_SelectedIndexChanged);
			this.chklBoxPath.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklBoxPath_ItemCheck);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(512, 24);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(88, 24);
			this.cmdAdd.TabIndex = 5;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(24, 72);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(152, 24);
			this.cmdDelete.TabIndex = 6;
			this.cmdDelete.Text = "Delete Selected Site";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.Allgemein);
			this.tabControl1.Controls.Add(this.Links);
			this.tabControl1.Controls.Add(this.Images);
			this.tabControl1.Controls.Add(this.Action);
			this.tabControl1.Location = new System.Drawing.Point(376, 80);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(224, 280);
			this.tabControl1.TabIndex = 7;

			// 
			// Allgemein
			// 
			this.Allgemein.Controls.Add(this.label3);
			this.Allgemein.Controls.Add(this.label2);
			this.Allgemein.Controls.Add(this.txtLoginPassword);
			this.Allgemein.Controls.Add(this.txtLoginUser);
			this.Allgemein.Controls.Add(this.chkVersioncontrol);
			this.Allgemein.Controls.Add(this.chkArchiv);
			this.Allgemein.Controls.Add(this.chkExeZip);
			this.Allgemein.Controls.Add(this.chkOnlythis);
			this.Allgemein.Location = new System.Drawing.Point(4, 22);
			this.Allgemein.Name = "Allgemein";
			this.Allgemein.Size = new System.Drawing.Size(216, 254);
			this.Allgemein.TabIndex = 0;
			this.Allgemein.Text = "Options";
			this.Allgemein.Click += new System.EventHandler(this.Allgemein_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 202);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "Password";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 172);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "User";
			// 
			// txtLoginPassword
			// 
			this.txtLoginPassword.Location = new System.Drawing.Point(72, 200);
			this.txtLoginPassword.Name = "txtLoginPassword";
			this.txtLoginPassword.Size = new System.Drawing.Size(120, 20);
			this.txtLoginPassword.TabIndex = 13;
			this.txtLoginPassword.Text = "";
			// 
			// txtLoginUser
			// 
			this.txtLoginUser.Location = new System.Drawing.Point(72, 168);
			this.txtLoginUser.Name = "txtLoginUser";
			this.txtLoginUser.Size = new System.Drawing.Size(120, 20);
			this.txtLoginUser.TabIndex = 12;
			this.txtLoginUser.Text = "";
			// 
			// chkVersioncontrol
			// 
			this.chkVersioncontrol.Location = new System.Drawing.Point(16, 112);
			this.chkVersioncontrol.Name = "chkVersioncontrol";
			this.chkVersioncontrol.Size = new System.Drawing.Size(176, 24);
			this.chkVersioncontrol.TabIndex = 11;
			this.chkVersioncontrol.Text = "Use version control";
			// 
			// chkArchiv
			// 
			this.chkArchiv.Checked = true;
			this.chkArchiv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkArchiv.Location = new System.Drawing.Point(16, 80);
			this.chkArchiv.Name = "chkArchiv";
			this.chkArchiv.Size = new System.Drawing.Size(176, 24);
			this.chkArchiv.TabIndex = 10;
			this.chkArchiv.Text = "Append to Archiv";
			// 
			// chkExeZip
			// 
			this.chkExeZip.Location = new System.Drawing.Point(16, 48);
			this.chkExeZip.Name = "chkExeZip";
			this.chkExeZip.Size = new System.Drawing.Size(176, 24);
			this.chkExeZip.TabIndex = 9;
			this.chkExeZip.Text = "Download *.exe / *.zip";
			// 
			// chkOnlythis
			// 
			this.chkOnlythis.Location = new System.Drawing.Point(16, 16);
			this.chkOnlythis.Name = "chkOnlythis";
			this.chkOnlythis.Size = new System.Drawing.Size(176, 24);
			this.chkOnlythis.TabIndex = 2;
			this.chkOnlythis.Text = "Only this page";
			// 
			// Links
			// 
			this.Links.Controls.Add(this.chkNoLinkText);
			this.Links.Controls.Add(this.chkOnlyPagelink);
			this.Links.Controls.Add(this.chkOnlyStartsiteLinks);
			this.Links.Controls.Add(this.chkLinkOnlyDeeper);
			this.Links.Controls.Add(this.chkLinkOnlySiteIntern);
			this.Links.Controls.Add(this.chkLinkDeleteAdserv);
			this.Links.Location = new System.Drawing.Point(4, 22);
			this.Links.Name = "Links";
			this.Links.Size = new System.Drawing.Size(216, 254);
			this.Links.TabIndex = 1;
			this.Links.Text = "Links";
			// 
			// chkNoLinkText
			// 
			this.chkNoLinkText.Location = new System.Drawing.Point(16, 184);
			this.chkNoLinkText.Name = "chkNoLinkText";
			this.chkNoLinkText.Size = new System.Drawing.Size(176, 24);
			this.chkNoLinkText.TabIndex = 19;
			this.chkNoLinkText.Text = "Don\'t import link text";
			// 
			// chkOnlyPagelink
			// 
			this.chkOnlyPagelink.Location = new System.Drawing.Point(16, 152);
			this.chkOnlyPagelink.Name = "chkOnlyPagelink";
			this.chkOnlyPagelink.Size = new System.Drawing.Size(176, 24);
			this.chkOnlyPagelink.TabIndex = 18;
			this.chkOnlyPagelink.Text = "Only pagelinks";
			// 
			// chkOnlyStartsiteLinks
			// 
			this.chkOnlyStartsiteLinks.Location = new System.Drawing.Point(16, 120);
			this.chkOnlyStartsiteLinks.Name = "chkOnlyStartsiteLinks";
			this.chkOnlyStartsiteLinks.Size = new System.Drawing.Size(176, 24);
			this.chkOnlyStartsiteLinks.TabIndex = 17;
			this.chkOnlyStartsiteLinks.Text = "Only startsite link";
			// 
			// chkLinkOnlyDeeper
			// 
			this.chkLinkOnlyDeeper.Location = new System.Drawing.Point(16, 88);
			this.chkLinkOnlyDeeper.Name = "chkLinkOnlyDeeper";
			this.chkLinkOnlyDeeper.Size = new System.Drawing.Size(176, 24);
			this.chkLinkOnlyDeeper.TabIndex = 3;
			this.chkLinkOnlyDeeper.Text = "only deeper links";
			// 
			// chkLinkOnlySiteIntern
			// 
			this.chkLinkOnlySiteIntern.Checked = true;
			this.chkLinkOnlySiteIntern.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLinkOnlySiteIntern.Location = new System.Drawing.Point(16, 56);
			this.chkLinkOnlySiteIntern.Name = "chkLinkOnlySiteIntern";
			this.chkLinkOnlySiteIntern.Size = new System.Drawing.Size(176, 24);
			this.chkLinkOnlySiteIntern.TabIndex = 2;
			this.chkLinkOnlySiteIntern.Text = "only site intern links";
			// 
			// chkLinkDeleteAdserv
			// 
			this.chkLinkDeleteAdserv.Checked = true;
			this.chkLinkDeleteAdserv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLinkDeleteAdserv.Location = new System.Drawing.Point(16, 24);
			this.chkLinkDeleteAdserv.Name = "chkLinkDeleteAdserv";
			this.chkLinkDeleteAdserv.Size = new System.Drawing.Size(176, 24);
			this.chkLinkDeleteAdserv.TabIndex = 1;
			this.chkLinkDeleteAdserv.Text = "Delete adserv links";
			// 
			// Images
			// 
			this.Images.Controls.Add(this.chkNoImages);
			this.Images.Controls.Add(this.chkImgDeleteImgWithLink);
			this.Images.Controls.Add(this.chkImgDeleteAdserv);
			this.Images.Location = new System.Drawing.Point(4, 22);
			this.Images.Name = "Images";
			this.Images.Size = new System.Drawing.Size(216, 254);
			this.Images.TabIndex = 2;
			this.Images.Text = "Images";
			// 
			// chkNoImages
			// 
			this.chkNoImages.Location = new System.Drawing.Point(16, 80);
			this.chkNoImages.Name = "chkNoImages";
			this.chkNoImages.Size = new System.Drawing.Size(176, 24);
			this.chkNoImages.TabIndex = 5;
			this.chkNoImages.Text = "don\'t use any images";
			// 
			// chkImgDeleteImgWithLink
			// 
			this.chkImgDeleteImgWithLink.Checked = true;
			this.chkImgDeleteImgWithLink.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImgDeleteImgWithLink.Location = new System.Drawing.Point(16, 48);
			this.chkImgDeleteImgWithLink.Name = "chkImgDeleteImgWithLink";
			this.chkImgDeleteImgWithLink.Size = new System.Drawing.Size(176, 24);
			this.chkImgDeleteImgWithLink.TabIndex = 4;
			this.chkImgDeleteImgWithLink.Text = "Delete images with link";
			// 
			// chkImgDeleteAdserv
			// 
			this.chkImgDeleteAdserv.Checked = true;
			this.chkImgDeleteAdserv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImgDeleteAdserv.Location = new System.Drawing.Point(16, 16);
			this.chkImgDeleteAdserv.Name = "chkImgDeleteAdserv";
			this.chkImgDeleteAdserv.Size = new System.Drawing.Size(176, 24);
			this.chkImgDeleteAdserv.TabIndex = 3;
			this.chkImgDeleteAdserv.Text = "Delete adserve images";
			// 
			// Action
			// 
			this.Action.Controls.Add(this.label1);
			this.Action.Controls.Add(this.txtActionMail);
			this.Action.Controls.Add(this.chkActionMail);
			this.Action.Location = new System.Drawing.Point(4, 22);
			this.Action.Name = "Action";
			this.Action.Size = new System.Drawing.Size(216, 254);
			this.Action.TabIndex = 3;
			this.Action.Text = "Mail";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = " ; is the seperator ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtActionMail
			// 
			this.txtActionMail.Location = new System.Drawing.Point(32, 40);
			this.txtActionMail.Multiline = true;
			this.txtActionMail.Name = "txtActionMail";
			this.txtActionMail.Size = new System.Drawing.Size(160, 144);
			this.txtActionMail.TabIndex = 7;
			this.txtActionMail.Text = "";
			// 
			// chkActionMail
			// 
			this.chkActionMail.Location = new System.Drawing.Point(16, 16);
			this.chkActionMail.Name = "chkActionMail";
			this.chkActionMail.Size = new System.Drawing.Size(176, 24);
			this.chkActionMail.TabIndex = 6;
			this.chkActionMail.Text = "inform with mail ";
			// 
			// lblPathInfo
			// 
			this.lblPathInfo.Location = new System.Drawing.Point(16, 56);
			this.lblPathInfo.Name = "lblPathInfo";
			this.lblPathInfo.Size = new System.Drawing.Size(488, 16);
			this.lblPathInfo.TabIndex = 8;
			// 
			// cmdFiledia
			// 
			this.cmdFiledia.Location = new System.Drawing.Point(344, 0);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(32, 16);
			this.cmdFiledia.TabIndex = 85;
			this.cmdFiledia.Text = "Browse for File-Watch";
			this.cmdFiledia.Visible = false;
			this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
			// 
			// SiteOptionsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 373);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.lblPathInfo);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.chklBoxPath);
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.cmdBrowse);
			this.Controls.Add(this.txtPath);
			this.Name = "PropertiesWW";
			this.Text = "WebWatcher Properties";
			this.tabControl1.ResumeLayout(false);
			this.Allgemein.ResumeLayout(false);
			this.Links.ResumeLayout(false);
			this.Images.ResumeLayout(false);
			this.Action.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Browse Button not used
		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
		
		#region Aktualisisere die Sites
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			string site=txtPath.Text.Trim ();
			bool isFileScheme=false;	
			// With the Schem (https?|ftp|file):
			// the beginning should now be always http://url
			if (txtPath.Text.ToLower().IndexOf ("file://")>-1)
				isFileScheme=true;

			if ((txtPath.Text.ToLower().IndexOf ("http://")<0) && (txtPath.Text.ToLower().IndexOf ("https://")<0)	&& (	!isFileScheme))
				site = "http://" + site;
			
			if (site.Substring (site.Length-1, 1)=="/")
				site = site.Substring (0, site.Length-1);

			// Only the list box receives the new row, unchecked; this method does not touch
			// SiteStore.Sites.
			chklBoxPath.Items.Add (site, false);

			if (isFileScheme) 
			{
				string mysite = site.Replace("\\", "/");
				int endat;
				endat = mysite.LastIndexOf("/");
				endat = mysite.Substring (0,endat-1).LastIndexOf("/");
				string path = mysite.Substring (0, endat+1);
				mysite = mysite.Substring (endat + 1);
				site = mysite;
			}
		}
		#endregion
		#region User navigiert auf einen anderen Pfad in der Liste
		private void chklBoxPath_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SiteStore.SiteSettings ss ;


			//User navigiert auf einen anderen Pfad in der Liste
			int selected = chklBoxPath.SelectedIndex;
			System.Console.WriteLine("chklBoxPath_SelectedIndexChanged " + selected.ToString ());
			// The label shows the store key at the selected list position, relying on rows and
			// store entries lining up.
			string key = (string)SiteStore.Sites.GetKey(selected);
					
			//den Pathlabel mit dem key setzen
			lblPathInfo.Text= key;

			//save actual options to the actual index
			//aktuelle Einstellungen merken
			if ((intActIndex>-1) && (chklBoxPath.Items.Count>intActIndex))
			{
				// Copies the controls into the site shown until now, before loadOptions overwrites
				// them. The guard checks the list count rather than the store count.
				ss = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex (intActIndex);
				ss = saveOptions (intActIndex, ss);
			}

			//set all properties from the new index in the GUI
			ss = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex (selected);
			// intActIndex is updated after loading, so the next selection change or Dispose writes
			// to this site.
			loadOptions (ss);
			//save actual index
			intActIndex = selected;
		}
		#endregion
		#region interne Methode, um die Werte aus der QUeue dieses Laufwerks zu holen
		/// <summary>
		/// Copies every control's value into the given settings, stores them back at iIndex with
		/// SetByIndex, and returns the same settings to the caller.
		/// </summary>
		private SiteStore.SiteSettings saveOptions (int iIndex, SiteStore.SiteSettings ss)
		{

			ss.OnlyStartPage = chkOnlythis.Checked;
			ss.linkDeleteAdserv = chkLinkDeleteAdserv.Checked;
			ss.SameDomainOnly = chkLinkOnlySiteIntern.Checked;
			ss.OnlyBelowBase = chkLinkOnlyDeeper.Checked;
			ss.linkOnlyStartsiteLinks=chkOnlyStartsiteLinks.Checked;
			ss.OnlyPageLinks=chkOnlyPagelink.Checked;
			ss.imgDeleteAdserv = chkImgDeleteAdserv.Checked;
			ss.imgDeleteImgWithLink = chkImgDeleteImgWithLink.Checked;
			ss.noImages = chkNoImages.Checked;
			ss.SendReport = chkActionMail.Checked;
			ss.ReportAddress = txtActionMail.Text;
            ss.AllowDownloads = chkExeZip.Checked;
            ss.Archive = chkArchiv.Checked;
			ss.Versions = chkVersioncontrol.Checked;
			ss.Login_user = txtLoginUser.Text;
			ss.Login_password = txtLoginPassword.Text;
			ss.StripLinks=chkNoLinkText.Checked ;


			SiteStore.Sites.SetByIndex(iIndex, ss);
			return ss;
		}


		/// <summary>
		/// The inverse of saveOptions: each of the 17 settings written there is read here. A new
		/// setting must be added to both methods, or its value will not survive switching rows.
		/// </summary>
		private void loadOptions (SiteStore.SiteSettings ss)
		{

			//show all the properties for the sites
			chkOnlythis.Checked = ss.OnlyStartPage;
			chkLinkDeleteAdserv.Checked = ss.linkDeleteAdserv;
			chkLinkOnlySiteIntern.Checked = ss.SameDomainOnly;
			chkLinkOnlyDeeper.Checked = ss.OnlyBelowBase;
			chkImgDeleteAdserv.Checked = ss.imgDeleteAdserv;
			chkImgDeleteImgWithLink.Checked = ss.imgDeleteImgWithLink;
			chkNoImages.Checked = ss.noImages;
			chkActionMail.Checked = ss.SendReport;
            txtActionMail.Text = ss.ReportAddress;
			chkExeZip.Checked = ss.AllowDownloads;
			chkArchiv.Checked = ss.Archive;
			chkVersioncontrol.Checked = ss.Versions;
			txtLoginUser.Text = ss.Login_user;
			txtLoginPassword.Text = ss.Login_password;
			chkOnlyStartsiteLinks.Checked=ss.linkOnlyStartsiteLinks ;
			chkOnlyPagelink.Checked=ss.OnlyPageLinks;
			chkNoLinkText.Checked=ss.StripLinks;
		}

		/// <summary>
		/// ItemCheck fires before the box changes state. The handler therefore toggles IsActive
		/// instead of reading e.NewValue, which keeps the flag in step as long as each event is one
		/// real toggle.
		/// </summary>
		private void chklBoxPath_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			int selected = e.Index;
			if (isInit==false) 
			{
				System.Console.WriteLine("ItemCheck bei " +e.Index.ToString ());
				//der case muss erneut aufgerufen werden, da ich es nicht verhindern kann, dass der Status
				//nicht anders sein kann als ich will
				string key = (string)SiteStore.Sites.GetKey(selected);
				SiteStore.SiteSettings ss = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(selected);
				ss.IsActive=!ss.IsActive; 
				System.Console.WriteLine("Checked: " +ss.IsActive.ToString());
				SiteStore.Sites.SetByIndex(selected, ss );
			}
		}
		#endregion

		#region besondere Einstellungen SubTab
		private void Allgemein_Click(object sender, System.EventArgs e)
		{

		}
		#endregion

		#region aktuelle Site löschen
		/// <summary>
		/// With a single site, both the list and the store are cleared and intActIndex is left as
		/// it is. Otherwise the selection first moves to row 0, or to row 1 when row 0 is being
		/// deleted. Through SelectedIndexChanged, that move saves the controls and loads the other
		/// site. Then the row at the old index is removed from both the list box and the store.
		/// </summary>
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			int index = intActIndex;
			//delete already at the last one
			if (SiteStore.Sites.Count == 1) 
			{ 
				chklBoxPath.Items.Clear();
				SiteStore.Sites.Clear();
				return;
			}
			else
			{

				if (index>0)
					chklBoxPath.SelectedIndex = 0;
				else
					chklBoxPath.SelectedIndex = 1;
				
			}
			chklBoxPath.Items.RemoveAt (index);
			SiteStore.SiteSettings ss = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex (index);
			
			SiteStore.Sites.RemoveAt (index);
			this.Refresh();
		}
		#endregion
		#region Erweitern einer Filedial gedöns
		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{
			//Pop Up FileDialog and let the User the possibility to select an HTML-File
			string strTitle = "Downloaded HTML (*.htm;*.html)|*.htm;*.html";
			AppState.openHTML.Clear();
			this.openHTML.Filter = strTitle;
			// appPath is joined directly to "htm", so it must already end with a path separator.
			this.openHTML.InitialDirectory = AppState.appPath+"htm";
			this.openHTML.Multiselect = false;
			this.openHTML.ShowDialog();
			txtPath.Text="file://"+this.openHTML.FileName;
		}
		#endregion

	}
}
