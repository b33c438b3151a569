/*
 * Side panel control that holds two shell trees on a custom tab control: one for the folder
 * hierarchy and one rooted at the favorites path, with the tab bar's pin button forwarded to the
 * main form. Selecting a node raises OpenIDList with its absolute ID list. SelectPath works the
 * other way: it picks the right tab and node for a path, and falls back to the folder tree when
 * the favorites tree cannot hold the item. Trees are filled lazily, so a tree with no nodes is
 * reloaded only when it is about to be used. On a tab switch the panel stores the main view's path
 * and loads the new tab's stored initial path through FormMain, and the inSelectPath flag keeps
 * those handlers out of a programmatic switch. Both context menus route cut, copy, delete, rename
 * and paste to their own tree, gated by DisableEdit, and the IEditable members do the same for the
 * selected tab's tree through EditableUtil.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Properties;

namespace Pellera
{
    partial class PanelSide : UserControl, IEditable
    {
        public delegate void IDListEvent(object sender, IDListEventArgs e);

        /// <summary>
        /// Raised by the AfterSelect and AfterRename handlers with the absolute ID list of the
        /// selected node; nothing is raised while no one subscribes.
        /// </summary>
        public event IDListEvent OpenIDList;
        delegate bool CanCommandHandler();
        delegate void CommandHandler();
        /// <summary>
        /// True only for the duration of CreateFolder_Click, so AutoHide_Hide cancels hiding while
        /// the folder-creation UI runs.
        /// </summary>
        bool inCreateFolder;

        /// <summary>
        /// Scoped by SelectPathImpl; the tab Selected and Deselected handlers test it to skip
        /// loading, history updates and task clearing during a programmatic tab switch.
        /// </summary>
        Flag inSelectPath = new Flag(false);

        /// <summary>
        /// Font size captured once in the constructor, before any scaling; UpdateFonts always
        /// scales from this value, so toggling touch mode on and off never compounds.
        /// </summary>
        float initialFontSize;

        /// <summary>
        /// Assigned in PanelSide_Load; StorePath does nothing until then.
        /// </summary>
        ViewMain viewMain;
        TabControlEx tabControl;
        TabPage tabPageFolder;
        TabPage tabPageFavorite;
        ShellTreeView shellTreeView;
        ShellTreeView favoriteView;

        public PanelSide()
        {
            InitializeComponent();

            tabControl = new TabControlEx();

            // tabPageFolder
            this.tabPageFolder = new System.Windows.Forms.TabPage();

            // tabPageFavorite
            this.tabPageFavorite = new System.Windows.Forms.TabPage();

            tabControl.SuspendLayout();
            // The designer's tabPanel is handed to the tab control here, before the pages are
            // added.
            tabControl.ReplacePanel(tabPanel);

            tabControl.BtnImage = Pellera.Properties.Resources.BtnGrayPin;

            // The pages are added before the handlers: Mono's TabControl selects the first page
            // added and raises Deselected for no page, where the handlers expect a tree.
            tabControl.Controls.Add(this.tabPageFolder);
            tabControl.Controls.Add(this.tabPageFavorite);
            tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(tabControl_Selected);
            tabControl.Deselected += new System.Windows.Forms.TabControlEventHandler(tabControl_Deselected);
            tabControl.Click += new EventHandler(tabControl_Click);
            tabControl.BtnPush += new MouseEventHandler(tabControl_BtnPush);

            // tabPageFolder
            this.tabPageFolder.Name = "tabPageFolder";
            this.tabPageFolder.Text = Pellera.Properties.Resources.StringFolderTab;
            this.tabPageFolder.UseVisualStyleBackColor = true;
            this.tabPageFolder.SizeChanged += new System.EventHandler(this.tabPageFolder_SizeChanged);

            // tabPageFavorite
            this.tabPageFavorite.Name = "tabPageFavorite";
            this.tabPageFavorite.Text = Pellera.Properties.Resources.StringFavoriteTab;
            this.tabPageFavorite.UseVisualStyleBackColor = true;

            this.tabControl.ResumeLayout(false);

            this.shellTreeView = new BELLERO.ShellTreeView();
            // Both trees report their worker threads to the shared ThreadManager.
            this.shellTreeView.ThreadStarted += ThreadManager.Get.OnStarted;

            // SkipChildren is passed as a callback so each tree can ask, per item, whether to skip
            // listing its children.
            this.shellTreeView.SkipChildren = SkipChildren;
            this.tabPageFolder.Controls.Add(this.shellTreeView);

            this.favoriteView = new BELLERO.ShellTreeView();
            this.favoriteView.ThreadStarted += ThreadManager.Get.OnStarted;

            this.favoriteView.SkipChildren = SkipChildren;
            this.tabPageFavorite.Controls.Add(this.favoriteView);

            // shellTreeView
            this.shellTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.shellTreeView.Location = new System.Drawing.Point(0, 2);
            this.shellTreeView.Name = "shellTreeView";
            // Initial size is the page size less 2 horizontally and 4 vertically, e.g. a 100x200
            // page gives 98x196; OnLayout recomputes the bounds on every layout.
            this.shellTreeView.Size = System.Drawing.Size.Subtract(this.tabPageFolder.Size, new Size(2, 2 * 2));
            this.shellTreeView.TabIndex = 0;

            this.shellTreeView.AfterSelect += new TreeViewEventHandler(shellTreeView_AfterSelect);
            this.shellTreeView.AfterRename += new TreeViewEventHandler(shellTreeView_AfterRename);
            // Delete, paste and drag-drop are all bracketed by the same pair of handlers, which
            // pause and resume the main view's tasks around the edit.
            this.shellTreeView.BeforeDelete += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.shellTreeView.AfterDelete += new TreeViewEventHandler(shellTreeView_AfterEdit);
            this.shellTreeView.BeforePaste += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.shellTreeView.AfterPaste += new TreeViewEventHandler(shellTreeView_AfterEdit);
            this.shellTreeView.BeforeDragDrop += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.shellTreeView.AfterDragDrop += new TreeViewEventHandler(shellTreeView_AfterEdit);

            // Check classifies each item as folder, file or non-target for the tree.
            this.shellTreeView.Check = Check;
            this.shellTreeView.ContextMenuStrip = this.contextMenuFolder;
            this.contextMenuFolder.Opening += new CancelEventHandler(contextMenuFolder_Opening);

            this.shellTreeView.HotTracking = true;

            // favoriteView
            this.favoriteView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.favoriteView.Location = new System.Drawing.Point(0, 2);
            this.favoriteView.Name = "favoriteView";
            // Sized from tabPageFolder rather than tabPageFavorite; both pages sit in the same tab
            // control, and OnLayout resets the bounds anyway.
            this.favoriteView.Size = System.Drawing.Size.Subtract(this.tabPageFolder.Size, new Size(2, 2 * 2));
            this.favoriteView.TabIndex = 0;

            this.favoriteView.Check = Check;

            this.favoriteView.AfterSelect += new TreeViewEventHandler(shellTreeView_AfterSelect);
            this.favoriteView.AfterRename += new TreeViewEventHandler(shellTreeView_AfterRename);
            this.favoriteView.BeforeDelete += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.favoriteView.AfterDelete += new TreeViewEventHandler(shellTreeView_AfterEdit);
            this.favoriteView.BeforePaste += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.favoriteView.AfterPaste += new TreeViewEventHandler(shellTreeView_AfterEdit);
            this.favoriteView.BeforeDragDrop += new TreeViewEventHandler(shellTreeView_BeforeEdit);
            this.favoriteView.AfterDragDrop += new TreeViewEventHandler(shellTreeView_AfterEdit);

            this.favoriteView.ContextMenuStrip = this.contextMenuFavorite;
            this.contextMenuFavorite.Opening += new CancelEventHandler(contextMenuFavorite_Opening);

            this.favoriteView.HotTracking = true;

            // Must precede UpdateFonts, which scales from this captured size.
            this.initialFontSize = Font.SizeInPoints;
            this.UpdateFonts();

            // Touch-mode changes rescale the font and tab-button metrics through TouchModeChanged.
            SettingsManager.Get.TouchModeChanged += TouchModeChanged;
        }

        public SideView SelectedView
        {
            get
            {
                // The cast assumes SideView numbering follows the tab indices: tabPageFolder was
                // added first and tabPageFavorite second, matching Folder and Favorite in
                // ShellTreeViewFromIndex.
                return (SideView)this.tabControl.SelectedIndex;
            }
            set
            {
                this.tabControl.SelectedIndex = (int)value;
            }
        }

        public Control SelectedControl
        {
            get
            {
                if (this.tabControl.SelectedTab == null)
                {
                    return null;
                }
                // Each page holds exactly one control, the tree added in the constructor, so index
                // 0 is that tree.
                return this.tabControl.SelectedTab.Controls[0];
            }
        }

        public void RestoreSettings(Settings settings)
        {
            this.Width = settings.SidePanelWidth;

            // Undefined (a new profile) is not set: Windows raises nothing for it, Mono raises
            // Selected with no page. The first tab stays selected on both.
            if (settings.IsRestorePath() && settings.InitialSideView != SideView.Undefined)
            {
                this.SelectedView = settings.InitialSideView;
            }

            // One DisableEdit setting drives label editing, drag, drop and edit commands on both
            // trees together.
            bool edit = !settings.DisableEdit;
            this.shellTreeView.LabelEdit = edit;
            this.favoriteView.LabelEdit = edit;

            this.shellTreeView.AllowDrop = edit;
            this.favoriteView.AllowDrop = edit;
            this.shellTreeView.AllowDrag = edit;
            this.favoriteView.AllowDrag = edit;

            this.shellTreeView.AllowEdit = edit;
            this.favoriteView.AllowEdit = edit;
        }

        public void StoreSettings(Settings settings)
        {
            settings.SidePanelWidth = this.Width;
            // Stored alongside the width so RestoreSettings can reselect the tab on the next run.
            settings.InitialSideView = this.SelectedView;
        }

        public void Reload()
        {
            // Only trees that already have nodes are refreshed; empty trees stay empty until they
            // are used.
            ReloadIf(this.shellTreeView);
            ReloadIf(this.favoriteView);
        }

        public void SelectPath(string path, SideView sideView)
        {
            try
            {
                SelectPathImpl(path, sideView);
            }
            catch (Exception e)
            {
                // Any failure in SelectPathImpl, including a path that cannot be parsed, is shown
                // in an error dialog instead of propagating.
                new FormError().ShowDialog(this, "", e);
            }
        }

        /// <summary>
        /// Example: SelectPath on a path outside the favorites root with SideView.Favorite while
        /// the favorites tab is active; CanSelectNode fails, so the panel switches to the Folder
        /// tab and selects the item in shellTreeView. When the panel is hidden, either redirection
        /// only saves the path in Settings and switches the tab.
        /// </summary>
        public void SelectPathImpl(string path, SideView sideView)
        {
            using (FlagSetter flag = new FlagSetter(this.inSelectPath))
            {
                ShellTreeView toview = ShellTreeViewFromIndex(sideView);
                ShellTreeView view = this.SelectedShellTreeView();
                // With no tab selected, SelectedView maps to no tree and the call does nothing.
                if (view == null)
                {
                    return;
                }

                // A null toview (Undefined or an unknown side) leaves the current tab in use.
                if (toview != null && view != toview)
                {
                    if (!this.Visible)
                    {
                        Settings.Get.SetInitialPath(sideView, path, null);
                        this.SelectedView = sideView;

                        return;
                    }

                    // for GotFocus
                    this.SelectedView = sideView;
                    view = toview;
                }

                // A tree that has never been filled is loaded before its nodes are searched.
                if (view.Nodes.Count == 0)
                {
                    this.Reload(view);
                }

                bool isDir;
                Exception outerr;
                ItemIDList idlist = ILParser.FromString(path, Handle, out isDir, out outerr);
                if (idlist == null)
                {
                    // ILParser reports failure through outerr rather than by throwing; rethrowing
                    // here sends it to SelectPath's error dialog.
                    throw outerr;
                }

                ShellTreeNode current = view.SelectedNode as ShellTreeNode;
                // Selecting the node that is already selected is skipped, which avoids raising
                // AfterSelect and OpenIDList again.
                if (current != null && PathUtil.EqualPath(current.GetPath(), path))
                {
                    return;
                }

                // The folder tree is never tested here; only the favorites tree can refuse a path,
                // and then the folder tree takes over.
                if (view != this.shellTreeView && !view.CanSelectNode(idlist))
                {
                    if (!this.Visible)
                    {
                        Settings.Get.SetInitialPath(SideView.Folder, path, null);
                        this.SelectedView = SideView.Folder;

                        return;
                    }

                    // for GotFocus
                    this.SelectedView = SideView.Folder;
                    view = this.shellTreeView;
                }

                // Checked again because view may have changed to shellTreeView above.
                if (view.Nodes.Count == 0)
                {
                    this.Reload(view);
                }
                view.SelectNode(idlist, true);
            }
        }

        /// <summary>
        /// Returns the path a tab would restore to: its selected node, or the stored initial path
        /// when nothing is selected.
        /// </summary>
        public string SelectedPathForRestore(SideView sideView)
        {
            return SelectedPathForRestore(ShellTreeViewFromIndex(sideView));
        }

        #region IEditable

        public bool CanCut()
        {
            // SelectedShellTreeView may be null when no tab is selected; the Can methods hand that
            // to EditableUtil, while the action methods below call the tree directly.
            return EditableUtil.CanCut(SelectedShellTreeView());
        }

        public void Cut()
        {
            SelectedShellTreeView().Cut();
        }

        public bool CanCopy()
        {
            return EditableUtil.CanCopy(SelectedShellTreeView());
        }

        public void Copy()
        {
            SelectedShellTreeView().Copy();
        }

        public bool CanDelete()
        {
            return EditableUtil.CanDelete(SelectedShellTreeView());
        }

        public void Delete()
        {
            SelectedShellTreeView().Delete();
        }

        public bool CanPaste()
        {
            return EditableUtil.CanPaste(SelectedShellTreeView());
        }

        public void Paste()
        {
            SelectedShellTreeView().Paste();
        }

        public bool CanPasteLink()
        {
            return EditableUtil.CanPasteLink(SelectedShellTreeView());
        }

        public void PasteLink()
        {
            SelectedShellTreeView().PasteLink();
        }

        #endregion

        /// <summary>
        /// Tree callback: asks the shell only for FILESYSANCESTOR and returns true (skip the
        /// children) when the item cannot contain file-system items; any exception from the shell
        /// yields false, so children are listed.
        /// </summary>
        public bool SkipChildren(ShellFolder shellFolder, ItemIDList idl)
        {
            try
            {
                SFGAO sfgao = SFGAO.FILESYSANCESTOR;

                shellFolder.GetAttributesOf(idl, ref sfgao);

                return ((sfgao & SFGAO.FILESYSANCESTOR) == 0);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Classification order: any file-system ancestor is a FOLDER; anything outside the file
        /// system is NON_TARGET; a plain file-system item is a FOLDER when the archiver can open
        /// its parsing name and a FILE otherwise. Unlike SkipChildren, exceptions from
        /// GetAttributesOf reach the caller.
        /// </summary>
        public SLT_CHECK Check(ShellFolder shellFolder, ItemIDList idl)
        {
            SFGAO sfgao = SFGAO.HIDDEN | SFGAO.FILESYSANCESTOR | SFGAO.FILESYSTEM;

            shellFolder.GetAttributesOf(idl, ref sfgao);

            if ((sfgao & SFGAO.FILESYSANCESTOR) != 0)
            {
                return SLT_CHECK.FOLDER;
            }
            else if ((sfgao & SFGAO.FILESYSTEM) == 0)
            {
                return SLT_CHECK.NON_TARGET;
            }
            else
            {
                // Do not include (SFGAO.FILESYSANCESTOR | SFGAO.STREAM),
                // because zip is not include to SFGAO.STREAM.
                if (BELLERO.Archive.ArchiverManager.Get.CanOpen(
                    shellFolder.GetDisplayNameOf(idl, SHGDN.FORPARSING)))
                {
                    return SLT_CHECK.FOLDER;
                }

                return SLT_CHECK.FILE;
            }
        }

        /// <summary>
        /// Auto-hide veto: the first check that sets e.Cancel stops the panel from hiding. The
        /// order is the selected tree's own rule, then mouse capture, an open folder or favorites
        /// context menu, and a folder creation in progress.
        /// </summary>
        public void AutoHide_Hide(object sender, CancelEventArgs e)
        {
            ShellTreeView shellTreeView = SelectedShellTreeView();
            if (shellTreeView != null)
            {
                shellTreeView.AutoHide_Hide(sender, e);
                if (e.Cancel)
                {
                    return;
                }
            }

            if (this.Capture)
            {
                e.Cancel = true;

                return;
            }

            if (MenuUtil.AvoidAutoHide(this.contextMenuFolder))
            {
                e.Cancel = true;

                return;
            }

            if (MenuUtil.AvoidAutoHide(this.contextMenuFavorite))
            {
                e.Cancel = true;

                return;
            }

            if (this.inCreateFolder)
            {
                e.Cancel = true;
            }
        }

        protected void UpdateFonts()
        {
            // Example: with an initial 9 pt font, touch mode gives 9 x 1.3 = 11.7 pt, and turning
            // it off gives 9 pt again.
            float scale = (Settings.Get.TouchMode ? 1.3f : 1.0f);

            this.Font = FontPool.Get.GetFont(initialFontSize * scale);

            // Tab button size and margins are fractions of a 23-unit base handed to PanelMargin,
            // so they scale with the font chosen above.
            PanelMargin pm = new PanelMargin(Font);
            tabControl.BtnSize = new Size(pm.Calc((22.0 / 23)), pm.Calc((20.0 / 23)));
            tabControl.MarginX = pm.Calc((4.0 / 23));
            tabControl.MarginY = pm.Calc((1.0 / 23));
        }

        protected void StorePath()
        {
            // Before PanelSide_Load sets viewMain, no path is stored.
            if (this.viewMain == null)
            {
                return;
            }

            string entryPath;
            string path = this.viewMain.GetPathForRestore(out entryPath);

            // Saved under whatever SelectedView reports when called, together with the entry path
            // the main view returns.
            Settings.Get.SetInitialPath(SelectedView, path, entryPath);
        }

        protected string SelectedPathForRestore(ShellTreeView view)
        {
            ShellTreeNode node = view.SelectedNode as ShellTreeNode;
            if (node == null)
            {
                if (view == this.shellTreeView)
                {
                    return Settings.Get.GetInitialPath(SideView.Folder);
                }

                if (view == this.favoriteView)
                {
                    return Settings.Get.GetInitialPath(SideView.Favorite);
                }

                return null;
            }
            else
            {
                ItemIDList idlist = node.GetAbsoluteIDList();
                string path = ILParser.ToString(idlist);
                // The returned path always gets a trailing separator added by AddLastSlash.
                ILParser.AddLastSlash(ref path);

                return path;
            }
        }

        protected void ReloadIf(ShellTreeView view)
        {
            if (view == null)
            {
                return;
            }

            // Skips empty trees, which are filled on first use rather than refreshed.
            if (view.Nodes.Count == 0)
            {
                return;
            }

            this.Reload(view);
        }

        protected void Reload(ShellTreeView view)
        {
            if (view == this.shellTreeView)
            {
                this.shellTreeView.Reload(true);
            }
            else if (view == this.favoriteView)
            {
                try
                {
                    // Favorites are reloaded rooted at the configured favorite path;
                    // PrepareFavoritePath is called first, before the path is read.
                    Settings.Get.PrepareFavoritePath();
                    ItemIDList idl = ItemIDList.FromPath(Settings.Get.FavoritePath);
                    this.favoriteView.Reload(idl, true);
                }
                catch (Exception e)
                {
                    new FormError().ShowDialog(this, "", e);
                    // On failure the error is shown and the tree is reloaded without a root ID
                    // list, so it is not left stale.
                    this.favoriteView.Reload(true);
                }
            }
        }

        protected ShellTreeView SelectedShellTreeView()
        {
            return ShellTreeViewFromIndex(this.SelectedView);
        }

        protected ShellTreeView ShellTreeViewFromIndex(SideView sideView)
        {
            switch (sideView)
            {
                case SideView.Undefined:
                default:
                    // Undefined and any unknown value map to no tree, and callers check for null.
                    return null;

                case SideView.Folder:
                    return this.shellTreeView;

                case SideView.Favorite:
                    return this.favoriteView;
            }
        }

        protected ShellTreeView ShellTreeViewFromMenu(object sender)
        {
            // The clicked item is traced to its top-level strip, so one Click handler serves both
            // menus; the cast throws if sender is not a ToolStripItem.
            ToolStrip menu = MenuUtil.TopLevelMenu((ToolStripItem)sender);

            if (menu == this.contextMenuFolder)
            {
                return this.shellTreeView;
            }

            if (menu == this.contextMenuFavorite)
            {
                return this.favoriteView;
            }

            // Only the two context menus are recognised; any other strip yields null.
            return null;
        }

        //
        // Override
        //

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Layout is skipped while either dimension is zero, e.g. when the panel is collapsed.
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }

            PanelMargin pm = new PanelMargin(Font);

            int se = pm.Calc(0.0);
            int d = pm.Calc(0.2);

            // Example: Width 200, Height 400, se 1, d 3 gives bounds (1, 1, 196, 398); se is
            // trimmed from each edge and d is extra space on the right only.
            this.tabControl.Bounds = new Rectangle(se, se, this.Width - se - d, this.Height - se * 2);

            foreach (TabPage page in this.tabControl.Controls)
            {
                int ll = pm.Calc((1.0 / 7));

                foreach (Control c in page.Controls)
                {
                    // Each page's tree is inset by ll at top and bottom and narrowed by ll on the
                    // right, e.g. a 190x380 page with ll 3 gives (0, 3, 187, 374).
                    c.Bounds = new Rectangle(0, ll, page.Width - ll, page.Height - ll * 2);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The base result is computed first, and only a plain client hit is changed.
            if (m.Msg == (int)WM.NCHITTEST)
            {
                if (m.Result.ToInt32() == (int)HT.CLIENT)
                {
                    Point point = Cursor.Position;
                    Point ptClient = this.shellTreeView.PointToClient(point);
                    Rectangle rect = this.shellTreeView.Bounds;

                    // Hits at or beyond the tree's right edge fall in the strip between the tree
                    // and the panel edge, and are reported as the sizing border so the panel can
                    // be resized from there.
                    if (ptClient.X >= rect.Right)
                    {
                        // HTRIGHT
                        m.Result = (IntPtr)11;

                        return;
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false here bypasses the base handling, so a Tab pressed while focus is
            // inside the tab control is left to normal key processing.
            if (CtrlUtil.IsTabKey(keyData) && tabControl.ContainsFocus)
            {
                // Avoid bug: tabControl catch tab key.
                return false;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        //
        // EventHandler
        //

        void TouchModeChanged(object sender, EventArgs e)
        {
            // Layout is suspended so the font and button metrics change together before one
            // relayout.
            this.SuspendLayout();
            this.UpdateFonts();
            this.ResumeLayout();
        }

        void PanelSide_Load(object sender, EventArgs e)
        {
            viewMain = FormMain.Get.MainView;
        }

        void tabControl_Deselected(object sender, TabControlEventArgs e)
        {
            // Each page holds its tree as its only control.
            ShellTreeView view = (e.TabPage.Controls[0] as ShellTreeView);

            // The main view's path is stored even during SelectPath; only the history update and
            // task clearing below are skipped then.
            this.StorePath();

            if (inSelectPath)
            {
                return;
            }

            NaviHistory.Get.UpdateNow(true);
            // Pending work of the tree being left is cleared.
            view.ClearTasks();
        }

        void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // A hidden panel or a programmatic switch from SelectPathImpl does no loading here.
            if (!this.Visible || inSelectPath)
            {
                return;
            }

            ShellTreeView view = (e.TabPage.Controls[0] as ShellTreeView);

            SideView sideView = (SideView)e.TabPageIndex;
            var arg = new DocChangeEventArgs(DocChangeType.Load);
            // The newly selected tab's stored initial path, with its entry path, becomes a Load
            // request for the main form.
            arg.Path = Settings.Get.GetInitialPath(sideView, out arg.EntryPath);
            arg.SideView = sideView;

            // With no stored path the tree is only filled if empty and nothing is loaded.
            if (string.IsNullOrEmpty(arg.Path))
            {
                if (view.Nodes.Count == 0)
                {
                    this.Reload(view);
                }
                return;
            }

            bool dir;
            Exception outerr;
            ItemIDList idlist = ILParser.FromString(arg.Path, Handle, out dir, out outerr);
            // An unparsable stored path is ignored the same way; the parse error is not shown.
            if (idlist == null)
            {
                if (view.Nodes.Count == 0)
                {
                    this.Reload(view);
                }
                return;
            }

            // A favorites path outside the favorites root is not loaded from this tab.
            if (view != this.shellTreeView && !view.CanSelectNode(idlist))
            {
                if (view.Nodes.Count == 0)
                {
                    this.Reload(view);
                }
                return;
            }

            // The stored path is handed to the main form, which performs the load for this side
            // view.
            FormMain.Get.LoadFromPath(arg);
        }


        void tabControl_BtnPush(object sender, MouseEventArgs e)
        {
            FormMain.Get.PinSide_Click(sender, e);
        }

        void shellTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            BELLERO.ShellTreeView view = (BELLERO.ShellTreeView)sender;
            if (this.OpenIDList == null)
            {
                return;
            }

            BELLERO.ShellTreeNode node = view.SelectedNode as BELLERO.ShellTreeNode;
            if (node == null)
            {
                return;
            }

            BELLERO.ItemIDList idl = node.GetAbsoluteIDList();
            if (idl == null)
            {
                return;
            }

            // Raised for either tree; the receiver gets the absolute ID list of the node just
            // selected.
            this.OpenIDList(this, new IDListEventArgs(idl));
        }

        void shellTreeView_AfterRename(object sender, TreeViewEventArgs e)
        {
            ShellTreeView view = sender as ShellTreeView;

            ShellTreeNode current = view.SelectedNode as ShellTreeNode;
            if (current == null || e.Node == null)
            {
                return;
            }
            // Only a rename that TreeViewUtil.IsOrChild relates to the current selection affects
            // the opened location; other renames are ignored.
            if (!TreeViewUtil.IsOrChild(e.Node, current))
            {
                return;
            }

            ItemIDList idl = current.GetAbsoluteIDList();
            if (idl == null)
            {
                return;
            }

            // Raises OpenIDList again with the selected node's ID list as it stands after the
            // rename.
            this.OpenIDList(this, new IDListEventArgs(idl));
        }

        // PauseTask

        void shellTreeView_BeforeEdit(object sender, TreeViewEventArgs e)
        {
            // Paired with shellTreeView_AfterEdit; every Before event on both trees pauses the
            // main view's tasks and the matching After event resumes them.
            FormMain.Get.MainView.PauseTask();
        }

        void shellTreeView_AfterEdit(object sender, TreeViewEventArgs e)
        {
            FormMain.Get.MainView.ResumeTask();
        }

        private void PanelSide_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // When the panel becomes visible, focus goes to the tree on the selected tab.
                Control control = this.SelectedControl;
                if (control != null)
                {
                    control.Focus();
                }
            }
        }

        void tabControl_Click(object sender, EventArgs e)
        {
            // Clicking the tab strip hands focus to the selected tree instead of leaving it on the
            // tabs.
            Control control = this.SelectedControl;
            if (control != null)
            {
                control.Focus();
            }
        }

        //
        // Menu
        //

        #region AddFavoriteFolder

        bool AddFavoriteFolder_Impl(ShellTreeView view, bool exec)
        {
            if (Settings.Get.DisableEdit)
            {
                return false;
            }

            if (view != this.shellTreeView)
            {
                return false;
            }

            ShellTreeNode node = view.ContextMenuNode;
            if (node == null)
            {
                return false;
            }
            string path = node.GetPath();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!exec)
            {
                return true;
            }

            UI.AddFavorite(this, path);

            return true;
        }

        #endregion AddFavoriteFolder

        #region OpenLinkTarget

        /// <summary>
        /// Applies when the context-menu node's path is a link. From the favorites tree the target
        /// is stored as the Folder tab's initial path and the tab is switched, so
        /// tabControl_Selected loads it; from the folder tree the target is selected in place. An
        /// empty target or unresolvable ID list throws InvalidLinkException, and the error is shown
        /// and yields false.
        /// </summary>
        bool OpenLinkTarget_Impl(ShellTreeView view, bool exec)
        {
            ShellTreeNode node = view.ContextMenuNode;
            if (node == null)
            {
                return false;
            }
            string linkPath = node.GetPath();
            if (!ShellLink.IsLinkPath(linkPath))
            {
                return false;
            }

            if (!exec)
            {
                return true;
            }

            try
            {
                string entryPath;
                string path = ShellLinkEx.TargetFromPath(Handle, linkPath, out entryPath);

                if (string.IsNullOrEmpty(path))
                {
                    throw new InvalidLinkException(String.Format(Resources.StringErrLinkEmptyTarget, linkPath));
                }

                if (view != this.shellTreeView)
                {
                    Settings.Get.SetInitialPath(SideView.Folder, path, entryPath);
                    this.SelectedView = SideView.Folder;
                }
                else
                {
                    ItemIDList idlist = ItemIDList.FromPath(path);
                    if (idlist == null)
                    {
                        throw new InvalidLinkException(String.Format(Resources.StringErrLinkNotFound, path));
                    }

                    this.shellTreeView.SelectNode(idlist, true);
                }

                return true;
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(this, "", e);
                return false;
            }
        }

        #endregion OpenLinkTarget

        #region CreateFolder

        /// <summary>
        /// Uses the context-menu node, or the hidden root when there is none, so a folder can be
        /// created in the tree's root; refused when editing is disabled or the node has no path.
        /// </summary>
        bool CreateFolder_Impl(ShellTreeView view, bool exec)
        {
            if (Settings.Get.DisableEdit)
            {
                return false;
            }

            ShellTreeNode current = view.ContextMenuOrHiddenRootNode;
            if (current == null)
            {
                return false;
            }

            string dir = current.GetPath();
            if (string.IsNullOrEmpty(dir))
            {
                return false;
            }

            if (!exec)
            {
                return true;
            }

            UI.CreateFolder(view, current, dir);

            return true;
        }

        #endregion CreateFolder

        #region Explorer

        /// <summary>
        /// Cases: selectBy false needs an existing directory and opens it; selectBy true works for
        /// any non-empty path and selects it. The !dir branch in the execution step is reached only
        /// with selectBy true, because non-directories are rejected earlier when selectBy is false.
        /// </summary>
        bool Explorer_Impl(ShellTreeView view, bool selectBy, bool exec)
        {
            ShellTreeNode current = view.ContextMenuOrHiddenRootNode;
            if (current == null)
            {
                return false;
            }

            string path = current.GetPath();
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            bool dir = System.IO.Directory.Exists(path);
            if (!dir && !selectBy)
            {
                return false;
            }

            if (!exec)
            {
                return true;
            }

            try
            {
                if (selectBy || !dir)
                {
                    ShellUtil.SelectByExplorer(path);
                }
                else
                {
                    ShellUtil.OpenByExplorer(path);
                }
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(this, "", e);
                return false;
            }

            return true;
        }

        #endregion Explorer

        #region Command / Excute

        /// <summary>
        /// Runs the tree command only while editing is enabled; any exception is shown in an error
        /// dialog rather than escaping the menu click.
        /// </summary>
        void CommandImpl(CommandHandler command)
        {
            try
            {
                if (!Settings.Get.DisableEdit)
                {
                    command();
                }
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(this, "", e);
            }
        }

        void CanCommandImpl(ToolStripMenuItem menu, CanCommandHandler can)
        {
            // The && short-circuits, so the tree's Can method is not called while editing is
            // disabled.
            menu.Enabled = !Settings.Get.DisableEdit && can();
        }

        #endregion Command / Excute

        #region Events

        /// <summary>
        /// Enables each folder-menu item by running the matching _Impl in test mode, or the tree's
        /// Can method, against the folder tree.
        /// </summary>
        void contextMenuFolder_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShellTreeView view = this.shellTreeView;

            this.ExplorerToolStripMenuItem.Enabled = this.Explorer_Impl(view, false, false);
            this.ExplorerSelectToolStripMenuItem.Enabled = this.Explorer_Impl(view, true, false);
            this.AddFavoriteFolderToolStripMenuItem.Enabled = this.AddFavoriteFolder_Impl(view, false);
            this.OpenLinkTargetToolStripMenuItem.Enabled = this.OpenLinkTarget_Impl(view, false);
            this.CreateFolderToolStripMenuItem.Enabled = this.CreateFolder_Impl(view, false);

            this.CanCommandImpl(this.CutToolStripMenuItem, view.CanCut);
            this.CanCommandImpl(this.CopyToolStripMenuItem, view.CanCopy);

            this.CanCommandImpl(this.DeleteToolStripMenuItem, view.CanDelete);
            this.CanCommandImpl(this.RenameToolStripMenuItem, view.CanRename);

            this.CanCommandImpl(this.PasteToolStripMenuItem, view.CanPaste);
            this.CanCommandImpl(this.PasteLinkToolStripMenuItem, view.CanPasteLink);
        }

        /// <summary>
        /// Same as the folder menu, except the favorites menu has no add-favorite item and every
        /// test runs against favoriteView.
        /// </summary>
        void contextMenuFavorite_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShellTreeView view = this.favoriteView;

            this.F_ExplorerToolStripMenuItem.Enabled = this.Explorer_Impl(view, false, false);
            this.F_ExplorerSelectToolStripMenuItem.Enabled = this.Explorer_Impl(view, true, false);

            this.F_OpenLinkTargetToolStripMenuItem.Enabled = this.OpenLinkTarget_Impl(view, false);

            this.F_CreateFolderToolStripMenuItem.Enabled = this.CreateFolder_Impl(view, false);

            this.CanCommandImpl(this.F_CutToolStripMenuItem, view.CanCut);
            this.CanCommandImpl(this.F_CopyToolStripMenuItem, view.CanCopy);

            this.CanCommandImpl(this.F_DeleteToolStripMenuItem, view.CanDelete);
            this.CanCommandImpl(this.F_RenameToolStripMenuItem, view.CanRename);

            this.CanCommandImpl(this.F_PasteToolStripMenuItem, view.CanPaste);
            this.CanCommandImpl(this.F_PasteLinkToolStripMenuItem, view.CanPasteLink);
        }

        void Explorer_Click(object sender, EventArgs e)
        {
            ShellTreeView view = ShellTreeViewFromMenu(sender);
            this.Explorer_Impl(view, false, true);
        }

        void ExplorerSelect_Click(object sender, EventArgs e)
        {
            ShellTreeView view = ShellTreeViewFromMenu(sender);
            this.Explorer_Impl(view, true, true);
        }

        void tabPageFolder_SizeChanged(object sender, EventArgs e)
        {
            // The page is repainted on every size change.
            this.tabPageFolder.Invalidate();
        }

        void AddFavoriteFolder_Click(object sender, EventArgs e)
        {
            // Always targets the folder tree; AddFavoriteFolder_Impl rejects any other tree.
            this.AddFavoriteFolder_Impl(this.shellTreeView, true);
        }

        void OpenLinkTarget_Click(object sender, EventArgs e)
        {
            this.OpenLinkTarget_Impl(this.ShellTreeViewFromMenu(sender), true);
        }

        void CreateFolder_Click(object sender, EventArgs e)
        {
            // The flag is raised around the call so AutoHide_Hide refuses to hide the panel during
            // folder creation.
            this.inCreateFolder = true;
            this.CreateFolder_Impl(this.ShellTreeViewFromMenu(sender), true);
            this.inCreateFolder = false;
        }

        void Cut_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            // Each edit command resolves its tree from the menu that was clicked, so the same
            // handler serves the folder and favorites menus.
            this.CommandImpl(view.Cut);
        }

        void Copy_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            this.CommandImpl(view.Copy);
        }

        void Delete_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            this.CommandImpl(view.Delete);
        }

        void Rename_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            this.CommandImpl(view.Rename);
        }

        void Paste_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            this.CommandImpl(view.Paste);
        }

        void PasteLink_Click(object sender, EventArgs e)
        {
            ShellTreeView view = this.ShellTreeViewFromMenu(sender);
            this.CommandImpl(view.PasteLink);
        }

        #endregion Events
    }
}
