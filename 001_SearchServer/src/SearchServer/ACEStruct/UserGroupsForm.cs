/*
 * Fills a Windows Forms window with the accounts and groups held by an AccessControlManager. The
 * constructor builds the controls first, then adds one list row per user and one tree branch per
 * group. For each group member, the stored SID is resolved to a user name through the manager. The
 * EVVAREL tabs and the right-hand panels are created but given no content.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalbeLia.SearchServer.ACEStructControl
{
    public class UserGroupsForm : Form
    {
        private TabControl tabControl1;
        private TabPage tabUser;
        private TabPage tabGroups;
        private Panel panUserLeft;
        private TabControl tabControl2;
        private TabPage tabUserSystem;
        private TabPage tabUserEVVAREL;
        private Panel panUserRight;
        private Panel panel1;
        private Panel panel2;
        private TabControl tabControl3;
        private TabPage tabGroupSystem;
        private TabPage tabGroupEVVAREL;
        private System.ComponentModel.IContainer components;
        private ColumnHeader columnName;
        private ColumnHeader columnCaption;
        private ColumnHeader columnDescription;
        private ListView lvUserSystem;
        private ImageList userImageList;
        private TreeView treeGroups;

        /// <summary>
        /// InitializeComponent must run first, because it creates lvUserSystem and treeGroups,
        /// which the loops below fill.
        /// </summary>
        public UserGroupsForm(AccessControlManager userACLClass)
        {
            InitializeComponent();

            for (int index = 0; index < userACLClass.UserTable.Count; index++)
            {
                AccountInfo account = (AccountInfo) userACLClass.UserTable.GetByIndex(index);
                string[] columns = new string[]
                {
                    account.LName,
                    account.LDistinguishedName,
                    account.LDescription,
                    account.LSID
                };
                // Disabled accounts use image 0 and enabled ones use image 1, both from
                // userImageList, which is loaded from the form's resources.
                if (account.LUserAccountIsDisabled)
                {
                    lvUserSystem.Items.Add(new ListViewItem(columns, 0));
                }
                else
                {
                    lvUserSystem.Items.Add(new ListViewItem(columns, 1));
                }
            }
            // Suspending layout lets all group nodes be added as one batch instead of relaying out
            // the tree after each node.
            treeGroups.SuspendLayout();
            for   (int groupIndex = 0; groupIndex < userACLClass.GroupTable.Count; groupIndex++)
            {
                GroupEntry group = (GroupEntry) userACLClass.GroupTable.GetByIndex(groupIndex);
                // A group named Admins with SID S-1-5-32-544 is shown as "Admins(S-1-5-32-544)",
                // with no space before the parenthesis, unlike member entries.
                TreeNode groupNode = new TreeNode(group.LGroupName + "(" + group.LGroupSID + ")");
                groupNode.Nodes.Add(group.LDescription);
                TreeNode membersNode;
                // With zero members the loop below adds nothing, so the node only reads "No
                // Members".
                if (group.GroupUser.Count == 0)
                {
                    membersNode = new TreeNode("No Members");
                }
                else
                {
                    membersNode = new TreeNode("Members:");
                }
                for (int memberIndex = 0; memberIndex < group.GroupUser.Count; memberIndex++)
                {
                    string sid = group.GroupUser[memberIndex].ToString();
                    string userName = userACLClass.GetUserNameBySid(sid);
                    membersNode.Nodes.Add(userName + " (" + sid + ")");
                }
                groupNode.Expand();
                membersNode.Collapse();
                groupNode.Nodes.Add(membersNode);
                treeGroups.Nodes.Add(groupNode);
            }
            treeGroups.ResumeLayout();
        }

        /// <summary>
        /// components owns userImageList, so disposing it also frees the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The EVVAREL pages are set to not visible and hold no controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserGroupsForm));
            tabControl1 = new TabControl();
            tabUser = new TabPage();
            panUserLeft = new Panel();
            tabControl2 = new TabControl();
            tabUserSystem = new TabPage();
            lvUserSystem = new ListView();
            columnName = new ColumnHeader();
            columnCaption = new ColumnHeader();
            columnDescription = new ColumnHeader();
            userImageList = new ImageList(components);
            tabUserEVVAREL = new TabPage();
            panUserRight = new Panel();
            tabGroups = new TabPage();
            panel2 = new Panel();
            tabControl3 = new TabControl();
            tabGroupSystem = new TabPage();
            tabGroupEVVAREL = new TabPage();
            panel1 = new Panel();
            treeGroups = new TreeView();
            tabControl1.SuspendLayout();
            tabUser.SuspendLayout();
            panUserLeft.SuspendLayout();
            tabControl2.SuspendLayout();
            tabUserSystem.SuspendLayout();
            tabGroups.SuspendLayout();
            panel2.SuspendLayout();
            tabControl3.SuspendLayout();
            tabGroupSystem.SuspendLayout();
            SuspendLayout();
            tabControl1.Controls.Add(tabUser);
            tabControl1.Controls.Add(tabGroups);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(648, 382);
            tabControl1.TabIndex = 0;
            tabUser.Controls.Add(panUserLeft);
            tabUser.Controls.Add(panUserRight);
            tabUser.Location = new System.Drawing.Point(4, 22);
            tabUser.Name = "TabUser";
            tabUser.Size = new System.Drawing.Size(640, 356);
            tabUser.TabIndex = 0;
            tabUser.Text = string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("User", 1640386157));
            panUserLeft.Controls.Add(tabControl2);
            panUserLeft.Dock = DockStyle.Fill;
            panUserLeft.Location = new System.Drawing.Point(0, 0);
            panUserLeft.Name = "PanUserLeft";
            panUserLeft.Size = new System.Drawing.Size(584, 356);
            panUserLeft.TabIndex = 1;
            tabControl2.Controls.Add(tabUserSystem);
            tabControl2.Controls.Add(tabUserEVVAREL);
            tabControl2.Dock = DockStyle.Fill;
            tabControl2.Location = new System.Drawing.Point(0, 0);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new System.Drawing.Size(584, 356);
            tabControl2.TabIndex = 1;
            tabUserSystem.Controls.Add(lvUserSystem);
            tabUserSystem.Location = new System.Drawing.Point(4, 22);
            tabUserSystem.Name = "TabUserSystem";
            tabUserSystem.Size = new System.Drawing.Size(576, 330);
            tabUserSystem.TabIndex = 0;
            tabUserSystem.Text = "System";
            lvUserSystem.Columns.AddRange(new ColumnHeader[]
            {
                columnName,
                columnCaption,
                columnDescription
            });
            lvUserSystem.Dock = DockStyle.Fill;
            lvUserSystem.FullRowSelect = true;
            lvUserSystem.GridLines = true;
            lvUserSystem.Location = new System.Drawing.Point(0, 0);
            lvUserSystem.MultiSelect = false;
            lvUserSystem.Name = "LVUserSystem";
            lvUserSystem.Size = new System.Drawing.Size(576, 330);
            lvUserSystem.SmallImageList = userImageList;
            lvUserSystem.Sorting = SortOrder.Ascending;
            lvUserSystem.TabIndex = 1;
            lvUserSystem.View = View.Details;
            columnName.Text = "Name";
            columnName.Width = 110;
            columnCaption.Text = "Caption";
            columnCaption.Width = 180;
            columnDescription.Text = "Description";
            columnDescription.Width = 280;
            userImageList.ImageSize = new System.Drawing.Size(16, 16);
            userImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("UserImgList.ImageStream")));
            userImageList.TransparentColor = System.Drawing.Color.Transparent;
            tabUserEVVAREL.Location = new System.Drawing.Point(4, 22);
            tabUserEVVAREL.Name = "TabUserEVVAREL";
            tabUserEVVAREL.Size = new System.Drawing.Size(576, 330);
            tabUserEVVAREL.TabIndex = 1;
            tabUserEVVAREL.Text = "EVVAREL-User";
            tabUserEVVAREL.Visible = false;
            panUserRight.Dock = DockStyle.Right;
            panUserRight.Location = new System.Drawing.Point(584, 0);
            panUserRight.Name = "PanUserRight";
            panUserRight.Size = new System.Drawing.Size(56, 356);
            panUserRight.TabIndex = 2;
            tabGroups.Controls.Add(panel2);
            tabGroups.Controls.Add(panel1);
            tabGroups.Location = new System.Drawing.Point(4, 22);
            tabGroups.Name = "TabGroups";
            tabGroups.Size = new System.Drawing.Size(640, 356);
            tabGroups.TabIndex = 1;
            tabGroups.Text = "Groups";
            panel2.Controls.Add(tabControl3);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(584, 356);
            panel2.TabIndex = 3;
            tabControl3.Controls.Add(tabGroupSystem);
            tabControl3.Controls.Add(tabGroupEVVAREL);
            tabControl3.Dock = DockStyle.Fill;
            tabControl3.Location = new System.Drawing.Point(0, 0);
            tabControl3.Name = "tabControl3";
            tabControl3.SelectedIndex = 0;
            tabControl3.Size = new System.Drawing.Size(584, 356);
            tabControl3.TabIndex = 1;
            tabGroupSystem.Controls.Add(treeGroups);
            tabGroupSystem.Location = new System.Drawing.Point(4, 22);
            tabGroupSystem.Name = "tabGroupSystem";
            tabGroupSystem.Size = new System.Drawing.Size(576, 330);
            tabGroupSystem.TabIndex = 0;
            tabGroupSystem.Text = "System";
            tabGroupEVVAREL.Location = new System.Drawing.Point(4, 22);
            tabGroupEVVAREL.Name = "TabGroupEVVAREL";
            tabGroupEVVAREL.Size = new System.Drawing.Size(576, 330);
            tabGroupEVVAREL.TabIndex = 1;
            tabGroupEVVAREL.Text = "EVVAREL-Groups";
            tabGroupEVVAREL.Visible = false;
            panel1.Dock = DockStyle.Right;
            panel1.Location = new System.Drawing.Point(584, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(56, 356);
            panel1.TabIndex = 4;
            treeGroups.Dock = DockStyle.Fill;
            treeGroups.ImageIndex = -1;
            treeGroups.Location = new System.Drawing.Point(0, 0);
            treeGroups.Name = "treeGroups";
            treeGroups.SelectedImageIndex = -1;
            treeGroups.Size = new System.Drawing.Size(576, 330);
            treeGroups.TabIndex = 2;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(648, 382);
            Controls.Add(tabControl1);
            Name = "AdminUserGroups";
            Text = "AdminUserGroups";
            tabControl1.ResumeLayout(false);
            tabUser.ResumeLayout(false);
            panUserLeft.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabUserSystem.ResumeLayout(false);
            tabGroups.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tabControl3.ResumeLayout(false);
            tabGroupSystem.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
