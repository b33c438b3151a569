namespace Pellera
{
    partial class PanelSide
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSide));
            this.contextMenuFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddFavoriteFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenLinkTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFavorite = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.F_ExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.F_ExplorerSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.F_OpenLinkTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.F_CreateFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.F_CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.F_CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.F_DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.F_RenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.F_PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.F_PasteLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.contextMenuFolder.SuspendLayout();
            this.contextMenuFavorite.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuFolder
            // 
            this.contextMenuFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExplorerToolStripMenuItem,
            this.ExplorerSelectToolStripMenuItem,
            this.toolStripSeparator1,
            this.AddFavoriteFolderToolStripMenuItem,
            this.OpenLinkTargetToolStripMenuItem,
            this.toolStripSeparator9,
            this.CreateFolderToolStripMenuItem,
            this.toolStripSeparator2,
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.toolStripSeparator3,
            this.DeleteToolStripMenuItem,
            this.RenameToolStripMenuItem,
            this.toolStripSeparator4,
            this.PasteToolStripMenuItem,
            this.PasteLinkToolStripMenuItem});
            this.contextMenuFolder.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuFolder, "contextMenuFolder");
            // 
            // ExplorerToolStripMenuItem
            // 
            this.ExplorerToolStripMenuItem.Name = "ExplorerToolStripMenuItem";
            resources.ApplyResources(this.ExplorerToolStripMenuItem, "ExplorerToolStripMenuItem");
            this.ExplorerToolStripMenuItem.Click += new System.EventHandler(this.Explorer_Click);
            // 
            // ExplorerSelectToolStripMenuItem
            // 
            this.ExplorerSelectToolStripMenuItem.Name = "ExplorerSelectToolStripMenuItem";
            resources.ApplyResources(this.ExplorerSelectToolStripMenuItem, "ExplorerSelectToolStripMenuItem");
            this.ExplorerSelectToolStripMenuItem.Click += new System.EventHandler(this.ExplorerSelect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // AddFavoriteFolderToolStripMenuItem
            // 
            this.AddFavoriteFolderToolStripMenuItem.Name = "AddFavoriteFolderToolStripMenuItem";
            resources.ApplyResources(this.AddFavoriteFolderToolStripMenuItem, "AddFavoriteFolderToolStripMenuItem");
            this.AddFavoriteFolderToolStripMenuItem.Click += new System.EventHandler(this.AddFavoriteFolder_Click);
            // 
            // OpenLinkTargetToolStripMenuItem
            // 
            this.OpenLinkTargetToolStripMenuItem.Name = "OpenLinkTargetToolStripMenuItem";
            resources.ApplyResources(this.OpenLinkTargetToolStripMenuItem, "OpenLinkTargetToolStripMenuItem");
            this.OpenLinkTargetToolStripMenuItem.Click += new System.EventHandler(this.OpenLinkTarget_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // CreateFolderToolStripMenuItem
            // 
            this.CreateFolderToolStripMenuItem.Name = "CreateFolderToolStripMenuItem";
            resources.ApplyResources(this.CreateFolderToolStripMenuItem, "CreateFolderToolStripMenuItem");
            this.CreateFolderToolStripMenuItem.Click += new System.EventHandler(this.CreateFolder_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            resources.ApplyResources(this.CutToolStripMenuItem, "CutToolStripMenuItem");
            this.CutToolStripMenuItem.Click += new System.EventHandler(this.Cut_Click);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.Copy_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.Delete_Click);
            // 
            // RenameToolStripMenuItem
            // 
            this.RenameToolStripMenuItem.Name = "RenameToolStripMenuItem";
            resources.ApplyResources(this.RenameToolStripMenuItem, "RenameToolStripMenuItem");
            this.RenameToolStripMenuItem.Click += new System.EventHandler(this.Rename_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            resources.ApplyResources(this.PasteToolStripMenuItem, "PasteToolStripMenuItem");
            this.PasteToolStripMenuItem.Click += new System.EventHandler(this.Paste_Click);
            // 
            // PasteLinkToolStripMenuItem
            // 
            this.PasteLinkToolStripMenuItem.Name = "PasteLinkToolStripMenuItem";
            resources.ApplyResources(this.PasteLinkToolStripMenuItem, "PasteLinkToolStripMenuItem");
            this.PasteLinkToolStripMenuItem.Click += new System.EventHandler(this.PasteLink_Click);
            // 
            // contextMenuFavorite
            // 
            this.contextMenuFavorite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.F_ExplorerToolStripMenuItem,
            this.F_ExplorerSelectToolStripMenuItem,
            this.toolStripSeparator8,
            this.F_OpenLinkTargetToolStripMenuItem,
            this.toolStripSeparator10,
            this.F_CreateFolderToolStripMenuItem,
            this.toolStripSeparator5,
            this.F_CutToolStripMenuItem,
            this.F_CopyToolStripMenuItem,
            this.toolStripSeparator6,
            this.F_DeleteToolStripMenuItem,
            this.F_RenameToolStripMenuItem,
            this.toolStripSeparator7,
            this.F_PasteToolStripMenuItem,
            this.F_PasteLinkToolStripMenuItem});
            this.contextMenuFavorite.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuFavorite, "contextMenuFavorite");
            // 
            // F_ExplorerToolStripMenuItem
            // 
            this.F_ExplorerToolStripMenuItem.Name = "F_ExplorerToolStripMenuItem";
            resources.ApplyResources(this.F_ExplorerToolStripMenuItem, "F_ExplorerToolStripMenuItem");
            this.F_ExplorerToolStripMenuItem.Click += new System.EventHandler(this.Explorer_Click);
            // 
            // F_ExplorerSelectToolStripMenuItem
            // 
            this.F_ExplorerSelectToolStripMenuItem.Name = "F_ExplorerSelectToolStripMenuItem";
            resources.ApplyResources(this.F_ExplorerSelectToolStripMenuItem, "F_ExplorerSelectToolStripMenuItem");
            this.F_ExplorerSelectToolStripMenuItem.Click += new System.EventHandler(this.ExplorerSelect_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // F_OpenLinkTargetToolStripMenuItem
            // 
            this.F_OpenLinkTargetToolStripMenuItem.Name = "F_OpenLinkTargetToolStripMenuItem";
            resources.ApplyResources(this.F_OpenLinkTargetToolStripMenuItem, "F_OpenLinkTargetToolStripMenuItem");
            this.F_OpenLinkTargetToolStripMenuItem.Click += new System.EventHandler(this.OpenLinkTarget_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // F_CreateFolderToolStripMenuItem
            // 
            this.F_CreateFolderToolStripMenuItem.Name = "F_CreateFolderToolStripMenuItem";
            resources.ApplyResources(this.F_CreateFolderToolStripMenuItem, "F_CreateFolderToolStripMenuItem");
            this.F_CreateFolderToolStripMenuItem.Click += new System.EventHandler(this.CreateFolder_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // F_CutToolStripMenuItem
            // 
            this.F_CutToolStripMenuItem.Name = "F_CutToolStripMenuItem";
            resources.ApplyResources(this.F_CutToolStripMenuItem, "F_CutToolStripMenuItem");
            this.F_CutToolStripMenuItem.Click += new System.EventHandler(this.Cut_Click);
            // 
            // F_CopyToolStripMenuItem
            // 
            this.F_CopyToolStripMenuItem.Name = "F_CopyToolStripMenuItem";
            resources.ApplyResources(this.F_CopyToolStripMenuItem, "F_CopyToolStripMenuItem");
            this.F_CopyToolStripMenuItem.Click += new System.EventHandler(this.Copy_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // F_DeleteToolStripMenuItem
            // 
            this.F_DeleteToolStripMenuItem.Name = "F_DeleteToolStripMenuItem";
            resources.ApplyResources(this.F_DeleteToolStripMenuItem, "F_DeleteToolStripMenuItem");
            this.F_DeleteToolStripMenuItem.Click += new System.EventHandler(this.Delete_Click);
            // 
            // F_RenameToolStripMenuItem
            // 
            this.F_RenameToolStripMenuItem.Name = "F_RenameToolStripMenuItem";
            resources.ApplyResources(this.F_RenameToolStripMenuItem, "F_RenameToolStripMenuItem");
            this.F_RenameToolStripMenuItem.Click += new System.EventHandler(this.Rename_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // F_PasteToolStripMenuItem
            // 
            this.F_PasteToolStripMenuItem.Name = "F_PasteToolStripMenuItem";
            resources.ApplyResources(this.F_PasteToolStripMenuItem, "F_PasteToolStripMenuItem");
            this.F_PasteToolStripMenuItem.Click += new System.EventHandler(this.Paste_Click);
            // 
            // F_PasteLinkToolStripMenuItem
            // 
            this.F_PasteLinkToolStripMenuItem.Name = "F_PasteLinkToolStripMenuItem";
            resources.ApplyResources(this.F_PasteLinkToolStripMenuItem, "F_PasteLinkToolStripMenuItem");
            this.F_PasteLinkToolStripMenuItem.Click += new System.EventHandler(this.PasteLink_Click);
            // 
            // tabPanel
            // 
            resources.ApplyResources(this.tabPanel, "tabPanel");
            this.tabPanel.Name = "tabPanel";
            // 
            // PanelSide
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabPanel);
            this.MinimumSize = new System.Drawing.Size(4, 0);
            this.Name = "PanelSide";
            this.Load += new System.EventHandler(this.PanelSide_Load);
            this.VisibleChanged += new System.EventHandler(this.PanelSide_VisibleChanged);
            this.contextMenuFolder.ResumeLayout(false);
            this.contextMenuFavorite.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuFolder;
        private System.Windows.Forms.ToolStripMenuItem ExplorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExplorerSelectToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuFavorite;
        private System.Windows.Forms.ToolStripMenuItem F_ExplorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem F_ExplorerSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem AddFavoriteFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CreateFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem F_CreateFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem F_CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem F_CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem F_DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem F_RenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem F_PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem F_PasteLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenLinkTargetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem F_OpenLinkTargetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.Panel tabPanel;
    }
}
