using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{

		private void RenderResults(){

			ArrayList entries;
			ArrayList groupNodes = new ArrayList();
			string teaser = "";
			string browsername = "";
			AttachmentRecord de_entry;
			int count = -1;
			string engineTags = "";

			itemTree.ResetVerticalScrollbar();
			if (hasSavedResults)
			{
				engineTags = AdvancedFilter.GetSelectedEngineTags();
			}

			if (hitCount < 0){
				dirtyPanel.Text=resources.GetString("frmSearchDlgXP.HitCount") + "0 ";
			} else {
				dirtyPanel.Text=resources.GetString("frmSearchDlgXP.HitCount" ) + hitCount.ToString() + " ";
			}

			double maxPages = 0;
			if (!hasSavedResults){
				maxPages = (double)filteredHitCount/hitsPerPage;
			} else {
				maxPages = filteredHitCount/savedPageSize;
			}
			maxPages=Math.Ceiling(maxPages);

			int intMaxpages=Convert.ToInt32(maxPages);

			if (filteredHitCount==0){
				footerLabel.Text=resources.GetString("frmSearchDlgXP.Page")+" 0 "+resources.GetString("frmSearchDlgXP.DisplayOf")+(intMaxpages).ToString();
				displayCountLabel.Text =  "0" + resources.GetString("frmSearchDlgXP.DisplayOf") + "0" ; 
			}
			else
			{
				footerLabel.Text=resources.GetString("frmSearchDlgXP.Page")+displayedPage+resources.GetString("frmSearchDlgXP.DisplayOf")+(intMaxpages).ToString();
			}

			BuildDateResultNodes();

			int calcTo;

			if (filteredHitCount<=pageEnd){
				calcTo=filteredHitCount;
				footerButtonTwo.Enabled=false;
			} else {
				calcTo=pageEnd;
				footerButtonTwo.Enabled=true;
			}
			if (pageStart<=1)
			{footerButtonOne.Enabled=false;}else {footerButtonOne.Enabled=true;}

			for (count=pageStart-1;count<calcTo;count++){

				int currentindex = Convert.ToInt32(hitIndexes[count]);

				#region docEntry

				de_entry = (AttachmentRecord)ResultLookup.GetByIndex(currentindex);

				if (!de_entry.IsExpanded){
					de_entry = FetchTeaser(de_entry);
					if (!de_entry.IsValid){
						continue;
					}
					de_entry.IsExpanded=true;
					ResultLookup.SetByIndex(currentindex,de_entry);
				}

				entries = (ArrayList)AppState.PendingItems[de_entry.ParentIndex];

				browsername = "";
				teaser = de_entry.Document.InnerXml;
				teaser = XmlText.ExtractXmlElement("Teaser", teaser);
				teaser = XmlText.UnescapeXml(teaser);

				SearchResultLoader.ResultNode resultNode = (SearchResultLoader.ResultNode)entries[de_entry.StructureId];

				if (!de_entry.IsSelected)	//in case of a file
				{
					string extension = XmlText.ExtractXmlElement("Extension", de_entry.Description);
					if (extension.Length < 2)
					{
						string fileName = XmlText.ExtractXmlElement("FileName", de_entry.Description);
						int dotIndex = fileName.LastIndexOf(".");
						if (dotIndex > -1) extension = fileName.Substring(dotIndex);
					}

					Node nodeAdd;

					switch (extension.ToLower())
					{
						case ".doc":
						case ".xls":
						case ".pdf":
						case ".ppt":
						case ".xml":
						case ".txt":
						case ".htm":
						case ".rtf":
						case ".html":
						{
							if (de_entry.Url.Length < 5){
								nodeAdd = new Node(XmlText.UnescapeXml(de_entry.Name));
							} else {
								nodeAdd = new Node(XmlText.UnescapeXml(de_entry.Url.Trim() + "    " + de_entry.Name));
							}
							break;
						}
						case "xtxt":
						{
							string itemType = XmlText.ExtractXmlElement("Type", de_entry.Description);
							if (itemType.ToLower() == "contact"){
								string contactName = XmlText.ExtractXmlElement("Subject", de_entry.Description);
								string contactMail = XmlText.ExtractXmlElement("EMail", de_entry.Description);
								nodeAdd = new Node(XmlText.UnescapeXml(de_entry.Url.Trim() + "     Contact: " + contactName + "   ( " + contactMail + " )"));
							} else {
								string subject = XmlText.UnescapeXml(XmlText.ExtractXmlElement("Subject", de_entry.Description));
								nodeAdd = new Node(de_entry.Url.Trim() + "     " + subject);
							}
							break;
						}
						default:
						{
							if (de_entry.Url.Length < 5){
								nodeAdd = new Node(XmlText.UnescapeXml(de_entry.Name));
							} else {
								nodeAdd = new Node(de_entry.Url.Trim() + "    " + de_entry.Name);
							}
							break;
						}
					}

					int tmpIcon = resultNode.Index;
					nodeAdd.Image = ImageTools.ComposeNodeImage(nodeAdd, typeImages.Images[tmpIcon], 0, false, false);
					nodeAdd.Image = ImageTools.ComposeNodeImage(nodeAdd, overlayImages.Images[0], 0, false, false);

					int inR = AppState.PriorityList.FindOwner(de_entry.Location, de_entry.Sender, de_entry.WindowHandle, de_entry.Comment, hasSavedResults);
					if(inR==1){
						nodeAdd.Image = ImageTools.ComposeNodeImage(nodeAdd, statusImages.Images[0], 0, false, false);
					} else if (inR==-1) { 
						nodeAdd.Image = ImageTools.ComposeNodeImage(nodeAdd, statusImages.Images[2], 0, false, false);
					} else {                             
						nodeAdd.Image = ImageTools.ComposeNodeImage(nodeAdd, statusImages.Images[3], 0, false, false);
					}

					nodeAdd.NodeFont=BodyFont;
					nodeAdd.ForeColor=BodyColor;
					nodeAdd.Selectable=true;
					nodeAdd.Tag=count;

					teaser += "\n\n\n\n";

					ArrayList arr2head = WrapText(teaser,120,'\n');

					Node tmpNode;
					Node theadpadding;
					Node theadpadding2;
					Node theadpadding3;

					tmpNode = new Node((string)arr2head[0]);

					string attachment = XmlText.ExtractXmlElement("Attachment", de_entry.Description);
					string attachmentParent = XmlText.ExtractXmlElement("AttachmentParent", de_entry.Description);

					if (attachmentParent.Length > 2)
					{
						switch (attachmentParent.ToLower())
						{
							case "note":
							{
								tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, typeImages.Images[9], 0, false, false);
								break;
							}
							case "task":
							{
								tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, typeImages.Images[10], 0, false, false);
								break;
							}
							case "appointment":
							{
								tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, typeImages.Images[11], 0, false, false);
								break;
							}
							case "olmail":
							{
								tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, typeImages.Images[7], 0, false, false);
								break;
							}
						}
					} else if (attachment.Length > 1) {
						tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, statusImages.Images[4], 0, false, false);
					} else {
						tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, statusImages.Images[3], 0, false, false);
					}

					tmpNode.Selectable=false;
					tmpNode.ForeColor=HeadingColor;
					tmpNode.NodeFont=HeadingFont;
					tmpNode.Tooltip="";
					tmpNode.Tag=de_entry.WindowHandle;
					if (tmpNode.Text.Length > 0){
						nodeAdd.Nodes.Add(tmpNode);
					}

					theadpadding= new Node((string)arr2head[1]);
					if (AppState.StartIndex > 3 && !DatabaseFilter.SingleDbModeCheckBox.Checked){
						theadpadding.Image = ImageTools.ComposeNodeImage(theadpadding, engineImages.Images[de_entry.ParentIndex], 0, false, false);
					} else {
						theadpadding.Image = ImageTools.ComposeNodeImage(theadpadding, statusImages.Images[3], 0, false, false);
					}
					theadpadding.Selectable=false;
					theadpadding.ForeColor=HeadingColor;
					theadpadding.NodeFont=HeadingFont;
					theadpadding.Tooltip="";
					if (theadpadding.Text.Length > 0){
						nodeAdd.Nodes.Add(theadpadding);
					}

					theadpadding2= new Node((string)arr2head[2]);
					theadpadding2.Image = ImageTools.ComposeNodeImage(theadpadding2, statusImages.Images[3], 0, false, false);
					theadpadding2.Selectable=false;
					theadpadding2.ForeColor=HeadingColor;
					theadpadding2.NodeFont=HeadingFont;
					theadpadding2.Tooltip="";
					if (theadpadding2.Text.Length > 0){
						nodeAdd.Nodes.Add(theadpadding2);
					}

					theadpadding3= new Node("");
					theadpadding3.Selectable=false;
					nodeAdd.Nodes.Add(theadpadding3);

					nodeAdd.Expand();

					Node dateNode = GetDateNode(de_entry.Url);
					dateNode.Nodes.Add(nodeAdd);
					dateNode.Visible = true;

					if (groupNodes.IndexOf(dateNode) < 0)
					{
						groupNodes.Add(dateNode);
					}
				} else {	//This is mail or imap data
					char delimiter1 = (char)27;
					if (de_entry.Sender.IndexOf(delimiter1) > -1)
					{
						string[] unknown_items = de_entry.Sender.Split(delimiter1);
						browsername=unknown_items[0];
					}

					//grab into rows
					string[] rows;
					rows = teaser.Split('\n');

					string header_diplay = de_entry.Sender.Replace(delimiter1.ToString()," | ");

					Node tmpNode;
					tmpNode = new Node(rows[0]);

					tmpNode.Tooltip="";

					//feed here the icons
					int tmpIcon = resultNode.Index;
					tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, typeImages.Images[tmpIcon], 0, false, false);
					tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, overlayImages.Images[0], 0, false, false);

					int int_relevance = AppState.PriorityList.FindOwner(de_entry.Location, de_entry.Sender, de_entry.WindowHandle, de_entry.Comment, hasSavedResults);

					if (int_relevance==1){
						tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, statusImages.Images[0], 0, false, false);
					} else if (int_relevance==-1) { 
						tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, statusImages.Images[2], 0, false, false);
					} else { 
						tmpNode.Image = ImageTools.ComposeNodeImage(tmpNode, statusImages.Images[3], 0, false, false);
					}

					tmpNode.NodeFont=BodyFont;
					tmpNode.ForeColor=BodyColor;
					tmpNode.Selectable=true;
					tmpNode.Tag=count;

					StringBuilder tmp_out = new StringBuilder();
					for (int s = 1; s < rows.Length; s++ )
					{
						while ((rows[s].Length> 100)) 
						{
							char[] delimiterChars = { ' ', '.', ',', ';', ':', '!' };
							int nextblank = rows[s].IndexOfAny (delimiterChars, 100);
							if(nextblank>-1) {
								tmp_out.Append (rows[s].Substring(0,nextblank+1)+"\n");
								rows[s]=rows[s].Substring(nextblank+1);
							} else {
								tmp_out.Append(rows[s]+"\n");
								rows[s]="";
							}
						}
						if (rows[s].Length > 0){
							tmp_out.Append(rows[s]+"\n");
						}
					}

					//grab body
					string tempstring;
					if (browsername=="") {
						tempstring = tmp_out.ToString();
					} else {
						tempstring = browsername+":\n-----------------------\n  \n"+tmp_out.ToString();
					}

					teaser += "\n\n\n\n";
					string[] HeaderItems=teaser.Split('\n');

					Node nodekicker;

					nodekicker= new Node( "URL: " + de_entry.Comment);
					nodekicker.Image = ImageTools.ComposeNodeImage(nodekicker, statusImages.Images[3], 0, false, false);
					nodekicker.Selectable=false;
					nodekicker.ForeColor=HeadingColor;
					nodekicker.NodeFont=HeadingFont;
					nodekicker.Tooltip="";

					Node maildata;
					maildata = new Node(HeaderItems[1].Trim());

					maildata.Image = ImageTools.ComposeNodeImage(maildata, statusImages.Images[3], 0, false, false);
					maildata.Selectable=false;
					maildata.ForeColor=HeadingColor;
					maildata.NodeFont=HeadingFont;
					maildata.Tooltip="";

					Node senderauthor;
					senderauthor = new Node(HeaderItems[2].Trim());

					senderauthor.Image = ImageTools.ComposeNodeImage(senderauthor, statusImages.Images[3], 0, false, false);
					senderauthor.Selectable=false;
					senderauthor.ForeColor=HeadingColor;
					senderauthor.NodeFont=HeadingFont;
					senderauthor.Tooltip="";

					Node disclehead=new Node("");

					if (de_entry.Sender.IndexOf(delimiter1)>-1){
						disclehead.Text = resources.GetString("frmSearchDlgXP.MoreDetails")+ "( " + header_diplay + " )";
						disclehead.Selectable=true;
						disclehead.ForeColor=System.Drawing.SystemColors.ControlDark;
						foreach (string subtopicstring in tempstring.Split('\n'))
						{
							Node SubtopicNode = new Node(subtopicstring);
							SubtopicNode.Selectable=false;
							SubtopicNode.ForeColor=HeadingColor;
							SubtopicNode.NodeFont=HeadingFont;
							disclehead.Nodes.Add(SubtopicNode);
						}

						//merge it all
						disclehead.NodeFont=SmallFont;
						disclehead.ForeColor=SmallColor;
						disclehead.Tag=-2;
						disclehead.Image = ImageTools.ComposeNodeImage(disclehead, statusImages.Images[3], 0, false, false);
						disclehead.Collapse();
					}

					Node emptyParentNode=new Node("");
					emptyParentNode.Selectable=false;

					if (de_entry.Sender.IndexOf(delimiter1)>-1){
						tmpNode.Nodes.AddRange(new Node[]{
															 nodekicker,
															 maildata,
															 senderauthor,
															 disclehead,
															 emptyParentNode});
					} else {
						tmpNode.Nodes.AddRange(new Node[]{
															 nodekicker,
															 maildata,
															 senderauthor,
															 emptyParentNode});
					}

					tmpNode.Collapse();

					Node dateNode = GetEngineNode(de_entry.Sender,engineTags);

					dateNode.Nodes.Add(tmpNode);
					dateNode.Visible = true;

					if (groupNodes.IndexOf(dateNode) < 0)
					{ 
						groupNodes.Add(dateNode);
					}
				}
				#endregion docEntry

				int displayfrom = count + 1;

				string pageText = pageStart.ToString() + resources.GetString("frmSearchDlgXP.DisplayTo") + displayfrom.ToString() + resources.GetString("frmSearchDlgXP.DisplayOf") + filteredHitCount.ToString();
				if (!hasSavedResults && displayfrom > 0 && (AppState.StartIndex <= 3 || DatabaseFilter.SingleDbModeCheckBox.Checked))
				{
					pageText += resources.GetString("frmSearchDlgXP.DisplayIn") + outputFolder + resources.GetString("frmSearchDlgXP.DisplayFound");
				}
				displayCountLabel.Text = pageText;
			}

			for (int groupIndex = 0; groupIndex < groupNodes.Count; groupIndex++)
			{
				Node groupNode = (Node)groupNodes[groupIndex];
				groupNode.Text = groupNode.Text + "  ( " + groupNode.Nodes.Count.ToString() + " " + resources.GetString("frmSearchDlgXP.WebTabHits") + " )";
				if (groupIndex == 0)
				{
					groupNode.Text += resources.GetString("frmSearchDlgXP.UseRightClickForAction");
					if (hasSavedResults)
					{
						for (int childIndex = 0; childIndex < groupNode.Nodes.Count; childIndex++)
						{
							groupNode.Nodes[childIndex].Expand();
						}
						groupNode.Expand();
					}
				}
				itemTree.Nodes.Add(groupNode);
			}

			if (hasSavedResults)
			{
				Console.WriteLine("ww");
				return;
			}
			itemTree.ExpandAll();
		}

		private ArrayList WrapText(string text, int width, char separator)
		{
			ArrayList lines = new ArrayList();
			string[] parts = text.Split(separator);
			string rest;
			for (int partIndex = 0; partIndex < parts.Length; partIndex++)
			{
				if (parts[partIndex].Length <= width)
				{
					lines.Add(parts[partIndex].TrimStart());
				}
				else
				{
					rest = parts[partIndex];
					while (rest.Length > width)
					{
						int cut = rest.IndexOf(' ', width);
						int step = 1;
						while (cut < 0)
						{
							cut = rest.IndexOf(' ', width - step * 10);
							step++;
							if (width - step * 10 < width * 2 / 3)
							{
								cut = width;
							}
						}
						lines.Add(rest.Substring(0, cut).TrimStart());
						rest = rest.Substring(cut);
					}
					lines.Add(rest.TrimStart());
				}
			}
			return lines;
		}

		private Node GetDateNode(string lastmodified)
		{
			if (lastmodified.Length < 5)
			{
				logNode.Text = resources.GetString("frmSearchDlgXP.ResultUnknownDate");
				return logNode;
			}

			DateTime date = Convert.ToDateTime(lastmodified);

			if (date.Date == DateTime.Now.Date)
			{
				nodeToday.Text = resources.GetString("frmSearchDlgXP.ResultToday");
				return nodeToday;
			}
			if (date.Date == DateTime.Now.AddDays(-1).Date)
			{
				nodeYesterday.Text = resources.GetString("frmSearchDlgXP.ResultYesterday");
				return nodeYesterday;
			}
			if (date.Date == DateTime.Now.AddDays(-2).Date)
			{
				filesNode.Text = DateTime.Now.AddDays(-2).DayOfWeek.ToString();
				return filesNode;
			}
			if (date.Date >= DateTime.Now.AddDays(-7).Date)
			{
				nodeLastWeek.Text = resources.GetString("frmSearchDlgXP.ResultLastWeek");
				return nodeLastWeek;
			}
			if (date.Date >= DateTime.Now.AddDays(-14).Date)
			{
				nodeTwoWeeksAgo.Text = resources.GetString("frmSearchDlgXP.ResultTwoWeeksAgo");
				return nodeTwoWeeksAgo;
			}
			if (date.Date >= DateTime.Now.AddMonths(-1).Date)
			{
				nodeLastMonth.Text = resources.GetString("frmSearchDlgXP.ResultLastMonth");
				return nodeLastMonth;
			}
			if (date.Date >= DateTime.Now.AddMonths(-6).Date)
			{
				historyNode.Text = resources.GetString("frmSearchDlgXP.ResultLast6Month");
				return historyNode;
			}
			if (date.Year == DateTime.Now.Year)
			{
				nodeThisYear.Text = resources.GetString("frmSearchDlgXP.ResultThisYear");
				return nodeThisYear;
			}
			if (date.Year == DateTime.Now.AddYears(-1).Year)
			{
				nodeLastYear.Text = resources.GetString("frmSearchDlgXP.ResultLastYear");
				return nodeLastYear;
			}
			helpNode.Text = resources.GetString("frmSearchDlgXP.ResultOlder");
			return helpNode;
		}

		private Node GetEngineNode(string engines, string engineTags)
		{
			char delimiter = (char)27;
			if (engines.IndexOf(delimiter) > 0)
			{
				nodeToday.Text = resources.GetString("frmSearchDlgXP.HitsFoundMultipleEngines");
				return nodeToday;
			}

			string[] tags = engineTags.Split(delimiter);
			Node[] engineNodes = new Node[] { nodeYesterday, filesNode, nodeLastWeek, nodeTwoWeeksAgo, nodeLastMonth, historyNode, nodeThisYear, nodeLastYear };

			for (int tagIndex = 0; tagIndex < tags.Length; tagIndex++)
			{
				if (engines.ToLower() == tags[tagIndex].ToLower())
				{
					Node engineNode = tagIndex < engineNodes.Length ? engineNodes[tagIndex] : helpNode;
					engineNode.Text = tags[tagIndex];
					return engineNode;
				}
			}
			return helpNode;
		}

	}

}
