/*
 * Main window of an image viewer. The constructor builds a ViewMain that fills the window, fills
 * the context menus with radio items for open mode, rate and frame ratio, and subscribes to
 * ViewMain events so those items stay checked in step with the view. Folders are loaded through a
 * modeless FormLoadImages: LoadFromPath opens it, and FormLoadImages_Closed hands the result to
 * DocMain and clears the loading flag. Menu clicks read the right-clicked target and point from
 * ViewMain and forward them to it. FormMain_Load restores window state and settings, and
 * FormMain_FormClosing writes them back.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Xna.Framework.Graphics;
using System.Text;
using System.IO;
using Ionic.Zip;
using BELLERO;

using Pellera.Properties;

namespace Pellera
{
    class FormMain : Form
    {
        /// <summary>
        /// Private message posted to this window by FormMain_Activated. WndProc handles it by
        /// moving focus to viewMain when no visible leaf control is active.
        /// </summary>
        const int WM_DUMMYFOCUS = 0x8000;
        /// <summary>
        /// When this message reaches WndProc, it prompts for a password for
        /// PasswordManager.Get.Path and passes the answer (password, cancel this file, or cancel
        /// all) back to PasswordManager.
        /// </summary>
        const int WM_FILEDECRYPTIONPASSWORD = 0x8001;

        /// <summary>
        /// Document shared with viewMain through SetDoc. FormLoadImages_Closed sets FolderPath on
        /// it, and the folder commands read FolderPath.
        /// </summary>
        DocMain doc;
        ViewMain viewMain;
        /// <summary>
        /// True from the moment LoadFromPath opens the load dialog until FormLoadImages_Closed
        /// runs. While it is set, further LoadFromPath calls are ignored, so only one load runs at
        /// a time.
        /// </summary>
        bool loading = false;
        FileDropManager dropManager;
        FullscreenManager fullscreenManager;
        AutoFocusManager autoFocusManager;
        /// <summary>
        /// Non-null only while the custom ratio dialog is open. FormRatio_RatioChanged and
        /// FormRatio_Closed read it, and FormRatio_Closed sets it back to null.
        /// </summary>
        FormRatio formRatio = null;
        /// <summary>
        /// The integer value of viewMain.OpenMode is passed to MenuUtil.MenuItems_Check on this
        /// array to mark the current mode.
        /// </summary>
        ToolStripRadioButtonMenuItem[] OpenModeMenuItems;
        ToolStripRadioButtonMenuItem[] RateMenuItems;
        ToolStripRadioButtonMenuItem[] RatioMenuItems;
        /// <summary>
        /// Second, independent set of ratio items for the space context menu.
        /// viewMain_FrameRatioTypeChanged checks it together with RatioMenuItems so both menus show
        /// the same ratio.
        /// </summary>
        ToolStripRadioButtonMenuItem[] S_RatioMenuItems;

        #region singleton

        /// <summary>
        /// Assigned as the first step of the constructor, so FormMain.Get returns this form for the
        /// rest of the construction.
        /// </summary>
        protected static FormMain singleton;

        public static FormMain Get
        {
            get { return singleton; }
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// The order of steps matters. Reading Handle before InitializeComponent forces the window
        /// handle to be created so it can be given to PasswordManager. Every menu field used below
        /// is null until InitializeComponent has run. viewMain is created and added after the
        /// designer controls, so OnLayout sees a null viewMain during InitializeComponent and
        /// returns early.
        /// </summary>
        public FormMain()
        {
            singleton = this;

            Commands.Prepare( this );
            
            PasswordManager.Get.SetHwnd( Handle );
            
            InitializeComponent();

            Cmd.SetMain( this );

            // These are starting values only. Once viewMain is set, OnLayout recomputes its bounds
            // from the client rectangle and the pinned panels.
            viewMain = new ViewMain();
            viewMain.Location = new System.Drawing.Point( 0, 0 );
            viewMain.Name = "viewMain";
            viewMain.Size = new System.Drawing.Size( 294, 266 );
            viewMain.TabIndex = 0;
            viewMain.Text = "viewMain";
            viewMain.OpenModeChanged += new EventHandler( viewMain_OpenModeChanged );
            viewMain.RateChanged += new EventHandler( viewMain_RateChanged );
            viewMain.FrameRatioTypeChanged += new EventHandler( viewMain_FrameRatioTypeChanged );

            Controls.Add( viewMain );

            // Each menu group follows the same three steps: create the radio items, add them as a
            // drop-down of the designer item, then attach one shared click handler that reads the
            // item's Tag.
            OpenModeMenuItems = UI.CreateOpenModeMenuItems();
            OpenModeToolStripMenuItem.DropDownItems.AddRange( OpenModeMenuItems );
            MenuUtil.MenuItems_Click( OpenModeMenuItems, new EventHandler( OpenMode_Click ) );

            RateMenuItems = NamedRates.Get.CreateToolStripRadioButtonMenuItems( 100, 22 );
            RateToolStripMenuItem.DropDownItems.AddRange( RateMenuItems );
            MenuUtil.MenuItems_Click( RateMenuItems, new EventHandler( Rate_Click ) );

            RatioMenuItems = UI.CreateRatioMenuItems();
            RatioToolStripMenuItem.DropDownItems.AddRange( RatioMenuItems );
            MenuUtil.MenuItems_Click( RatioMenuItems, new EventHandler( Ratio_Click ) );

            // A second call builds separate item objects for the space menu, because one
            // ToolStripItem can belong to only one drop-down. Both sets share Ratio_Click.
            S_RatioMenuItems = UI.CreateRatioMenuItems();
            S_RatioToolStripMenuItem.DropDownItems.AddRange( S_RatioMenuItems );
            MenuUtil.MenuItems_Click( S_RatioMenuItems, new EventHandler( Ratio_Click ) );

            viewMain.ImageMenu = contextMenuStripImage;
            viewMain.SpaceMenu = contextMenuStripSpace;

            // These four items are the only designer items whose Click handlers are attached here
            // and not in InitializeComponent. The handlers are static members of command classes.
            DeleteFolderToolStripMenuItem.Click += new EventHandler(
                Commands.DeleteFolder.Click
            );

            WallpaperToolStripMenuItem.Click += new EventHandler(
                SetWallpaperCommand.ClickS
            );

            OpenLinkTargetToolStripMenuItem.Click += new EventHandler(
                OpenLinkTargetCommand.ClickS
            );

            OpenLinkTargetFolderToolStripMenuItem.Click += new EventHandler(
                OpenLinkTargetFolderCommand.ClickS
            );

            fullscreenManager = new FullscreenManager( this );
            fullscreenManager.IsFullscreenChanged += new EventHandler( IsFullscreenChanged );

            SettingsManager.Get.TopMostChanged += new EventHandler( settings_TopMostChanged );

            // Anchoring to every side makes viewMain stretch with the form between OnLayout
            // passes.
            viewMain.Anchor = FormUtil.AnchorStylesAll;

            doc = new DocMain();

            // The view receives both the form and the document, so it can call back into this form
            // and read the loaded targets.
            viewMain.SetMain( this );
            viewMain.SetDoc( doc );

            // Drag and drop onto the form goes through FileDropManager. Setting Control = this
            // hooks the form, and dropped paths are passed to UI.DropOpen.
            AllowDrop = true;
            dropManager = new FileDropManager();
            dropManager.Open += new FileDropManager.OpenHandler( UI.DropOpen );
            dropManager.Control = this;
        }

        /// <summary>
        /// Disposes the designer container, which owns both context menus, then lets the base Form
        /// dispose its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion // Constructor/Destructor

        #region main properties

        /// <summary>
        /// Exposes the single ViewMain so outside command code can reach the view.
        /// </summary>
        public ViewMain MainView { get { return viewMain; } }

        /// <summary>
        /// Lets callers see whether a folder load dialog is currently open.
        /// </summary>
        public bool Loading { get { return loading; } }

        #endregion // main properties

        #region load images

        /// <summary>
        /// Starts an asynchronous load and returns at once. The dialog is shown modeless, and its
        /// result is handled in FormLoadImages_Closed, which resumes the view and clears loading. A
        /// null path returns before loading is set, so nothing is left locked.
        /// </summary>
        public void LoadFromPath( DocChangeEventArgs e )
        {
            if ( loading ) { return; }
            if ( e.Path == null ) { return; }
            loading = true;

            // View tasks are paused here, and FormLoadImages_Closed resumes them in every case,
            // whether the load succeeded or not.
            viewMain.PauseTask();

            PasswordManager.Get.ClearCanceled();

            FormLoadImages dlg = new FormLoadImages();

            // For a sort, the dialog starts from the targets already loaded instead of reading the
            // folder again.
            if ( e.Type == DocChangeType.Sort ) {
                dlg.Targets = DocMain.Get.Targets;
            }

            dlg.EventArgs = e;
            dlg.ThreadCount = Settings.Get.IncThreadCount( -1 );
            dlg.ThumbnailSize = Settings.Get.ThumbnailSize;

            // The buffering limits from the settings bound how many images, and how much data, the
            // dialog keeps.
            dlg.MaxCount = Settings.Get.BufferingCount;
            dlg.MaxSize = Settings.Get.BufferingSize;

            dlg.Closed += new EventHandler( FormLoadImages_Closed );
            dlg.Owner = this;

            // Because the dialog is modeless, the form stays responsive. The loading flag is what
            // blocks a second load.
            dlg.Show( viewMain );
        }

        /// <summary>
        /// Calls to this method are removed at compile time unless the ENDULANCE_TEST symbol is
        /// defined. It logs the time, any load error and the requested path.
        /// </summary>
        [Conditional( "ENDULANCE_TEST" )]
        public void EndulancePuts( FormLoadImages dlg )
        {
            StringBuilder s = new StringBuilder();
            s.Append( DateTime.Now );
            if ( dlg == null ) {
                s.Append( ", dlg == null !!" );
            } else {
                if ( dlg.Err != null ) {
                    s.Append( ", " );
                    s.Append( dlg.Err );
                }
                s.Append( ", " );
                s.Append( dlg.EventArgs.Path );
            }
            Log.Puts( s.ToString() );
        }

        /// <summary>
        /// A load counts as successful only when the dialog closed with OK or Abort and still has
        /// Targets. An error is shown even on success, so a partial result with an error is still
        /// loaded. Every other outcome, including OK with null Targets, calls doc.OnLoadCanceled.
        /// </summary>
        public void FormLoadImages_Closed( object sender, EventArgs e )
        {
            FormLoadImages dlg = (FormLoadImages)sender;
            bool succeeded = false;
            if ( dlg.DialogResult == DialogResult.OK
                || dlg.DialogResult == DialogResult.Abort )
            {
                if ( dlg.Err != null ) {
                    new FormError().ShowDialog( this, "", dlg.Err );
                }
                if ( dlg.Targets != null ) {
                    succeeded = true;
                    // The window title and doc.FolderPath both take the shell path of the loaded
                    // targets.
                    string path = dlg.Targets.ShellItem.Path;
                    Text = doc.FolderPath = path;

                    doc.AddTargets( dlg.Targets, dlg.EventArgs );

                    // Navigation history is pushed only when the event asks for it. The open
                    // history records every successful load.
                    if ( dlg.EventArgs.IsPushHistory ) {
                        NaviHistory.Get.PushNow( true );
                    }

                    OpenHistory.Get.Push( path );
                }
            }
            if ( !succeeded ) {
                doc.OnLoadCanceled( dlg.EventArgs );
            }

            // Resuming the view and clearing loading happen on every path, so the next
            // LoadFromPath can proceed.
            viewMain.ResumeTask( 10 );

            loading = false;
        }

        #endregion // load images

        /// <summary>
        /// Applies a frame ratio at the right-clicked image and point. The context-menu index and
        /// point are read before the ModelessCounter check, which makes the method return without
        /// doing anything. Custom opens a modeless FormRatio seeded with the current ratio and the
        /// saved custom width and height. Every other type is applied directly.
        /// </summary>
        public void Ratio_Impl( FrameRatioType type )
        {
            int? targetIndex = viewMain.ContextMenuTargetIndexNullable();
            Point? clickPoint = viewMain.ContextMenuPoint();

            if ( ModelessCounter.Get.IsCount ) { return; }

            if ( type == FrameRatioType.Custom ) {
                formRatio = new FormRatio();
                formRatio.Ratio = viewMain.Ratio;
                formRatio.RatioWidth = Settings.Get.CustomFrameRatioWidth;
                formRatio.RatioHeight = Settings.Get.CustomFrameRatioHeight;
                // The ratio is applied live on each RatioChanged, and the custom width and height
                // are saved when the dialog closes.
                formRatio.RatioChanged += new EventHandler( FormRatio_RatioChanged );
                formRatio.Closed += new EventHandler( FormRatio_Closed );
                formRatio.TargetIndex = targetIndex;
                formRatio.ClickPoint = clickPoint;
                formRatio.Owner = this;
                formRatio.Show( viewMain );
            } else {
                viewMain.SetFrameRatioType( type, targetIndex, clickPoint );
            }
        }

        /// <summary>
        /// Uses the target index and click point captured when the dialog was opened, not the
        /// current context-menu state.
        /// </summary>
        public void FormRatio_RatioChanged( object sender, EventArgs e )
        {
            viewMain.SetRatio( formRatio.TargetIndex, formRatio.ClickPoint, formRatio.Ratio, true );
        }

        /// <summary>
        /// Saves the last custom width and height to Settings for the next custom dialog, then
        /// releases the dialog reference.
        /// </summary>
        public void FormRatio_Closed( object sender, EventArgs e )
        {
            Settings.Get.CustomFrameRatioWidth = formRatio.RatioWidth;
            Settings.Get.CustomFrameRatioHeight = formRatio.RatioHeight;
            formRatio = null;
        }

        public FullscreenManager FullscreenManager
        {
            get { return fullscreenManager; }
        }

        #region GUI left turn

        // menu activate
        //
        protected override void WndProc( ref Message m )
        {
            // Posted by FormMain_Activated. Focus moves to viewMain only when no visible leaf
            // control is already active, so a focused child keeps its focus.
            if ( m.Msg == WM_DUMMYFOCUS ) {
                if ( !CtrlUtil.IsVisibleActiveLeaf( this ) ) {
                    viewMain.Focus();
                }
            } else if ( m.Msg == WinApi.WM_SYSCOMMAND && m.WParam == WinUtil.SC_KEYMENU ) {
                // SC_KEYMENU is the system command for keyboard menu activation, such as Alt or
                // F10. Here it reveals the menu panel unless that panel already has its menu
                // active.
                if ( !viewMain.MenuPanel.IsMenuActivated ) {
                    viewMain.MenuPanel.Visible = true;
                }
            } else if ( m.Msg == WM_FILEDECRYPTIONPASSWORD ) {

                // The dialog is modal on the UI thread. OK stores the password, Abort cancels
                // every remaining prompt, and any other result cancels only this file.
                FormPassword dlg = new FormPassword();
                DialogResult ret = dlg.ShowDialog( this, PasswordManager.Get.Path );
                if ( ret == DialogResult.OK ) {
                    PasswordManager.Get.SetPassword( dlg.Password );
                } else if ( ret == DialogResult.Abort ) {
                    PasswordManager.Get.SetCanceledAll();
                } else {
                    PasswordManager.Get.SetCanceled();
                }
            }

            // Every message, including the ones handled above, still reaches the base handler.
            base.WndProc( ref m );
        }

        // key mapping
        //
        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {
            // Escape empties the system clipboard when this application owns it, which ends its
            // pending cut or copy. The key is still passed on to the base handling.
            if ( keyData == Keys.Escape && IsClipboardOwnedByThisProcess() ) {
                Clipboard.Clear();
            }

            return base.ProcessCmdKey( ref msg, keyData );
        }

        /// <summary>
        /// Returns false when no window owns the clipboard. Otherwise it compares the process id of
        /// the owner window's thread with this process, so any window of this process counts as the
        /// owner, not only this form.
        /// </summary>
        private static bool IsClipboardOwnedByThisProcess()
        {
            IntPtr owner = WinApi.GetClipboardOwner();
            if ( owner == IntPtr.Zero ) { return false; }
            uint pid;
            WinApi.GetWindowThreadProcessId( owner, out pid );
            return pid == WinApi.GetCurrentProcessId();
        }

        // bounds = executable bounds
        //
        protected override void OnLayout( LayoutEventArgs levent )
        {
            // OnLayout runs during InitializeComponent, before viewMain exists, and this guard
            // skips that pass.
            if ( viewMain == null ) { return; }

            PanelMenu pm = viewMain.MenuPanel;
            PanelSide ps = viewMain.SidePanel;
            PanelPlay pp = viewMain.PlayPanel;
            // Layout is skipped until all three panels exist.
            if ( pm == null || ps == null || pp == null ) { return; }

            bool pinmenu = viewMain.IsMenuPinned;
            bool pinside = viewMain.IsSidePinned;

            // r starts as the client area, and each pinned panel is cut from it. Example: client
            // 800x600, pinned menu height 30, pinned side width 200, play height 40. The menu gets
            // (0,0,800,30) and r becomes (0,30,800,570). Play gets (0,560,800,40). Side gets
            // (0,30,200,570) and r becomes (200,30,600,570), which viewMain receives.
            Rectangle r = ClientRectangle;

            {
                int h = pm.Bounds.Height; // layout は今は無視しているので、通常ここが指定されている
                pm.Bounds = new Rectangle( r.X, r.Y, r.Width, h );
                if ( pinmenu ) {
                    r.Y += h;
                    r.Height -= h;
                }
            }
            {
                // The play panel sits at the bottom of the remaining area but is never subtracted
                // from r, so it always overlaps viewMain.
                int h = pp.Bounds.Height;
                pp.Bounds = new Rectangle( r.X, r.Bottom - h, r.Width, h );
            }
            {
                // The side panel uses the height left after the menu, so it starts below a pinned
                // menu.
                int w = ps.Bounds.Width;
                ps.Bounds = new Rectangle( r.X, r.Y, w, r.Height );
                if ( pinside ) {
                    r.X += w;
                    r.Width -= w;
                }
            }
            viewMain.Bounds = r;

            // Pinned panels are kept visible. Unpinned ones float above the view. The front order
            // set here leaves the play panel on top, then the menu, then the side panel.
            if ( pinside ) {
                ps.Visible = true;
            } else {
                ps.BringToFront();
            }

            if ( pinmenu ) {
                pm.Visible = true;
            } else {
                pm.BringToFront();
            }
            pp.BringToFront();
        }

        // open mode
        //
        void viewMain_OpenModeChanged( object sender, EventArgs e )
        {
            // Passes the integer value of the view's OpenMode to MenuUtil.MenuItems_Check on this
            // menu's items.
            MenuUtil.MenuItems_Check( OpenModeMenuItems, (int)viewMain.OpenMode );
        }

        // rate
        //
        void viewMain_RateChanged( object sender, EventArgs e )
        {
            // The current rate, a double, is matched against the named rate items by NamedRates.
            NamedRates.MenuItems_Check( RateMenuItems, viewMain.Rate );
        }

        // ratio
        //
        void viewMain_FrameRatioTypeChanged( object sender, EventArgs e )
        {
            // One value checks both ratio menus, so the image menu and the space menu always
            // agree.
            int ftype = (int)viewMain.FrameRatioType;
            MenuUtil.MenuItems_Check( RatioMenuItems, ftype );
            MenuUtil.MenuItems_Check( S_RatioMenuItems, ftype );
        }

        void settings_TopMostChanged( object sender, EventArgs e )
        {
            // The fullscreen manager is updated as well as the form, so the topmost setting also
            // holds in fullscreen.
            bool top = Settings.Get.TopMost;
            TopMost = top;
            fullscreenManager.TopMost = top;
        }

        void IsFullscreenChanged( object sender, EventArgs e )
        {
        }

        #endregion // GUI left turn

        #region GUI event

        /// <summary>
        /// The order of steps matters. Saved bounds are applied first and forced inside the
        /// desktop. Then fullscreen or maximized state is applied, and only after that the layout
        /// settings. The form is shown before the first load, so the load dialog has a visible
        /// owner.
        /// </summary>
        private void FormMain_Load( object sender, EventArgs e )
        {
            autoFocusManager = new AutoFocusManager();
            // AutoFocusManager is attached to this window's handle, which exists by the time Load
            // runs.
            autoFocusManager.AssignHandle( Handle );

            UI.ReloadSpi( this );

            // Assigning ToolStripManager.Renderer sets the renderer globally, for every tool strip
            // in the process.
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer( new CustomColorTable() );

            viewMain.RestoreSettings( Settings.Get );

            // The first element is the program path itself, so a length above 2 means more than
            // one user argument.
            string[] args = Environment.GetCommandLineArgs();

            // Keeps the window on screen when the saved bounds fall outside the current desktop,
            // for example after a monitor change.
            this.Bounds = SizeUtil.ForceInside( Settings.Get.NormalBounds, FormUtil.DesktopBounds() );

            fullscreenManager.TopMostOnFullscreen = Settings.Get.TopMostOnFullscreen;

            if ( Settings.Get.IsFullscreen ) {
                fullscreenManager.SetFullscreen( true );
            } else if ( Settings.Get.IsMaximized ) {
                WindowState = FormWindowState.Maximized;
            }

            viewMain.RestoreLayoutSettings( Settings.Get );

            SettingsManager.Get.RaiseEvent();

            Show();

            viewMain.MenuPanel.Visible = true;
            viewMain.MenuPanel.Visible = false; // model less window 表示のための dummy

            // Too many arguments only produces an error message. The initial load still runs.
            if ( args.Length > 2 ) {
                new FormError().ShowDialog( this, Resources.StringCmdLineTooMany );
            }

            // The initial path and load type are derived from the settings by
            // DocChangeEventArgs.CalcInitialEvent.
            LoadFromPath( DocChangeEventArgs.CalcInitialEvent( Settings.Get ) );

            // Back and forward are bound to the mouse X buttons. FormMain_FormClosing stops this
            // handler.
            XClickHandler.Get.ClickX1 += new EventHandler( BackCommand.ClickS );
            XClickHandler.Get.ClickX2 += new EventHandler( ForwardCommand.ClickS );
            XClickHandler.Get.Start();
        }

        /// <summary>
        /// Runs each time the image menu opens, so every item's enabled state reflects the
        /// right-clicked target at that moment.
        /// </summary>
        private void contextMenuStripImage_Opening( object sender, CancelEventArgs e )
        {
            SetFirstToolStripMenuItem.Enabled = CanSetFirst();
            RateTypeFitToolStripMenuItem.Enabled = CanRateTypeFit();
            RateTypeFullToolStripMenuItem.Enabled = CanRateTypeFull();
            // Original size is enabled only when a custom rate of 1.0 is allowed.
            // OriginalSize_Click applies that same rate.
            OriginalSizeToolStripMenuItem.Enabled = CanSetRate( 1.0 );
            SetRatioToolStripMenuItem.Enabled = CanSetRatio();
            RatioToolStripMenuItem.Enabled = CanRatio();
            CutToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanCut );
            CopyToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanCopy );
            PasteToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanPaste );
            PasteLinkToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanPasteLink );
            DeleteToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanDelete );
            ExplorerToolStripMenuItem.Enabled = CanExplorer();
            ShellOpenToolStripMenuItem.Enabled = CanShellOpen();
            WallpaperToolStripMenuItem.Enabled = SetWallpaperCommand.CanS();
            OpenLinkTargetToolStripMenuItem.Enabled = OpenLinkTargetCommand.CanS();
            AddFavoriteToolStripMenuItem.Enabled = CanAddFavorite();
            AddFavoriteFolderToolStripMenuItem.Enabled = CanAddFavoriteFolder();
        }

        /// <summary>
        /// Runs each time the space menu opens, so its items reflect the current folder and
        /// selection.
        /// </summary>
        private void contextMenuStripSpace_Opening( object sender, CancelEventArgs e )
        {
            OpenLinkTargetFolderToolStripMenuItem.Enabled = OpenLinkTargetFolderCommand.CanS();
            S_AddFavoriteFolderToolStripMenuItem.Enabled = CanAddFavoriteFolder();
            ExplorerFolderToolStripMenuItem.Enabled = CanExplorerFolder();
            S_PasteToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanPaste );
            S_PasteLinkToolStripMenuItem.Enabled = CanEditSideOrView( EditableUtil.CanPasteLink );
            DeleteFolderToolStripMenuItem.Enabled = Commands.DeleteFolder.Can();
            SelectAllToolStripMenuItem.Enabled = CanSelectAll();
        }

        /// <summary>
        /// The X-button hook is stopped first. Then window state, then view state, then the period
        /// end are written into Settings, and only after that is each store saved, so the saved
        /// files hold the final values.
        /// </summary>
        private void FormMain_FormClosing( object sender, FormClosingEventArgs e )
        {
            XClickHandler.Get.Stop();
            
            Settings.Get.IsMaximized = WindowState == FormWindowState.Maximized;
            Settings.Get.IsFullscreen = fullscreenManager.IsFullscreen;
            // The saved bounds come from fullscreenManager.NormalBounds, not from the form's
            // current Bounds.
            Settings.Get.NormalBounds = fullscreenManager.NormalBounds;

            // viewMain.OnFormClosing runs before StoreSettings, so the view finishes its closing
            // work before its state is copied into Settings.
            viewMain.OnFormClosing();
            viewMain.StoreSettings( Settings.Get );

            PeriodManager.Get.SetSettingEnd( Settings.Get );

            Settings.Get.SaveSettings( this );
            OpenHistory.Get.SaveSettings( this );
            SearchHistory.Get.SaveSettings( this );
            FolderFirstFiles.SaveSettings( this );
            FnameFilterSetting.Get.SaveSettings( this );
            FolderFnameFilterSetting.Get.SaveSettings( this );
        }

        /// <summary>
        /// Applies the edited settings from the dialog. Values are copied into the shared stores,
        /// the plugins and histories reload, the view takes the new settings, and the current
        /// folder is reloaded.
        /// </summary>
        private void FormSettings_Apply( object sender, EventArgs e )
        {
            FormSettings f = (FormSettings)sender;
            Settings.Get.SetValues( f.Settings );
            FnameFilterSetting.Get.SetValues( f.FnameFilterSetting );

            // The folder filter values are replaced only when they differ from the dialog's copy.
            // In that case the folder first-file records are cleared beforehand.
            if ( !FolderFnameFilterSetting.Get.Equals( f.FolderFnameFilterSetting ) ) {
                FolderFirstFiles.Get.Clear();
                FolderFnameFilterSetting.Get.SetValues( f.FolderFnameFilterSetting );
            }

            UI.ReloadSpi( this );

            OpenHistory.Get.OnChangeSettings();
            SearchHistory.Get.OnChangeSettings();

            fullscreenManager.TopMostOnFullscreen = Settings.Get.TopMostOnFullscreen;

            viewMain.RestoreSettings( Settings.Get );

            viewMain.ReloadSide();

            ReloadCommand.ClickS( sender, e );

            // Layout is suspended while SettingsManager applies its changes, so the form lays out
            // once at ResumeLayout instead of after each change.
            SuspendLayout();
            SettingsManager.Get.FormSettings_Apply();
            ResumeLayout();
        }

        #endregion // GUI event

        #region Commands

        /// <summary>
        /// The command goes to the side panel when it contains focus, otherwise to the view.
        /// EditSideOrView picks its target the same way, so the enabled state matches what the
        /// click acts on.
        /// </summary>
        public bool CanEditSideOrView( EditableUtil.CanCommand can )
        {
            IEditable obj;
            if ( viewMain.SidePanel.ContainsFocus ) {
                obj = viewMain.SidePanel;
            } else {
                obj = viewMain;
            }
            return can( obj );
        }

        /// <summary>
        /// Any exception from the edit command is shown in an error dialog and does not propagate
        /// to the menu.
        /// </summary>
        protected void EditSideOrView( EditableUtil.Command cmd )
        {
            try {
                IEditable obj;
                if ( viewMain.SidePanel.ContainsFocus ) {
                    obj = viewMain.SidePanel;
                } else {
                    obj = viewMain;
                }
                cmd( obj );
            } catch ( Exception ex ) {
                new FormError().ShowDialog( this, "", ex );
            }
        }

        #region moniter

        /// <summary>
        /// These checks feed the enabled state of menu items, and some feed the Opening handlers
        /// above.
        /// </summary>
        public bool CanSetFirst()
        {
            return viewMain.CanScrollTo( viewMain.ContextMenuTargetIndex() );
        }

        public bool CanRateTypeFit()
        {
            return viewMain.CanSetRate( RateType.Fit, 1.0 );
        }

        public bool CanSetRate( double rate )
        {
            return viewMain.CanSetRate( RateType.Custom, rate );
        }

        public bool CanRateTypeFull()
        {
            return viewMain.CanSetRate( RateType.Full, 1.0 );
        }

        public bool CanSetRatio()
        {
            return viewMain.CanSetRatio( viewMain.ContextMenuTargetIndex() );
        }

        /// <summary>
        /// Unlike CanSetRatio, this checks index 0 rather than the right-clicked target.
        /// </summary>
        public bool CanRatio()
        {
            return viewMain.CanSetRatio( 0 );
        }

        public bool CanSelectAll()
        {
            return !viewMain.SelectManager.IsSelectedAll;
        }

        public bool CanDeselectAll()
        {
            return !viewMain.SelectManager.IsDeselectedAll;
        }

        public bool CanExplorer()
        {
            return viewMain.ContextMenuTarget() != null;
        }

        public bool CanExplorerFolder()
        {
            return !String.IsNullOrEmpty( doc.FolderPath );
        }

        public bool CanShellOpen()
        {
            return viewMain.ContextMenuTarget() != null;
        }

        /// <summary>
        /// When Settings.DisableEdit is on, both favorite commands are disabled.
        /// </summary>
        public bool CanAddFavorite()
        {
            if ( Settings.Get.DisableEdit ) { return false; }
            return viewMain.IsContextMenuTargets;
        }

        /// <summary>
        /// Adding the current folder is refused while the side panel shows the favorites view and
        /// when no folder path is set.
        /// </summary>
        public bool CanAddFavoriteFolder()
        {
            if ( Settings.Get.DisableEdit ) { return false; }
            SideView sv = viewMain.SidePanel.SelectedView;
            if ( sv == SideView.Favorite ) { return false; }
            return !String.IsNullOrEmpty( doc.FolderPath );
        }

        public bool CanPageUp()
        {
            return viewMain.CanPage( true );
        }

        public bool CanPageDown()
        {
            return viewMain.CanPage( false );
        }

        public bool CanScrollUp()
        {
            return viewMain.CanScroll( true );
        }

        public bool CanScrollDown()
        {
            return viewMain.CanScroll( false );
        }

        public bool CanFrameUp()
        {
            return viewMain.CanFrame( true );
        }

        public bool CanFrameDown()
        {
            return viewMain.CanFrame( false );
        }

        public bool CanZoomIn()
        {
            return viewMain.CanZoomInOut( true );
        }

        public bool CanZoomOut()
        {
            return viewMain.CanZoomInOut( false );
        }

        /// <summary>
        /// CanPlay and CanStop are exact opposites of viewMain.Playing.
        /// </summary>
        public bool CanPlay()
        {
            return !viewMain.Playing;
        }

        public bool CanStop()
        {
            return viewMain.Playing;
        }

        #endregion // moniter

        /// <summary>
        /// The flipped value goes through SettingsManager, not directly to the form's TopMost
        /// property.
        /// </summary>
        public void TopMost_Click( object sender, EventArgs e )
        {
            SettingsManager.Get.SetTopMost( !Settings.Get.TopMost, this );
        }

        public void Fullscreen_Click( object sender, EventArgs e )
        {
            FullscreenManager.FlipFullscreen();
        }

        public void ScrollUp_Click( object sender, EventArgs e )
        {
            // Scroll up and page up pass WheelDelta(true), and the down commands pass
            // WheelDelta(false).
            viewMain.ScrollDelta( WinUtil.WheelDelta( true ) );
        }

        public void ScrollDown_Click( object sender, EventArgs e )
        {
            viewMain.ScrollDelta( WinUtil.WheelDelta( false ) );
        }

        /// <summary>
        /// Zoom in passes WheelDelta(false), the same delta as scroll down, and zoom out passes
        /// WheelDelta(true). Both zoom around the context-menu point.
        /// </summary>
        public void ZoomIn_Click( object sender, EventArgs e )
        {
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.ZoomInOutDelta( WinUtil.WheelDelta( false ), clickPoint );
        }

        public void ZoomOut_Click( object sender, EventArgs e )
        {
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.ZoomInOutDelta( WinUtil.WheelDelta( true ), clickPoint );
        }

        public void Exit_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Returns silently when nothing was right-clicked. Shell failures are shown in an error
        /// dialog.
        /// </summary>
        public void Explorer_Click( object sender, EventArgs e )
        {
            Target t = viewMain.ContextMenuTarget();
            if ( t == null ) { return; }
            try {
                ShellUtil.SelectByExplorer( t.PathForBrowse );
            } catch ( Exception ex ) {
                new FormError().ShowDialog( this, "", ex );
            }
        }

        public void ExplorerFolder_Click( object sender, EventArgs e )
        {
            try {
                ShellUtil.SelectByExplorer( doc.FolderPath );
            } catch ( Exception ex ) {
                new FormError().ShowDialog( this, "", ex );
            }
        }

        /// <summary>
        /// Targets inside an archive are not opened. An error message is shown instead. Any other
        /// target is opened by the shell, with failures shown in an error dialog.
        /// </summary>
        public void ShellOpen_Click( object sender, EventArgs e )
        {
            Target t = viewMain.ContextMenuTarget();
            if ( t == null ) { return; }
            if ( t.ArchiveEntry != null ) {
                new FormError().ShowDialog( this, Resources.StringErrorOpenArchive, (Exception)null );
            } else {
                try {
                    ShellUtil.Open( this, t.PathForBrowse );
                } catch ( Exception ex )
                {
                    new FormError().ShowDialog( this, "", ex );
                }
            }
        }

        /// <summary>
        /// Each item's Tag holds the integer value of its OpenMode. The mode is applied at the
        /// right-clicked target, or with no target when that index is null.
        /// </summary>
        public void OpenMode_Click( object sender, EventArgs e )
        {
            ToolStripRadioButtonMenuItem obj = sender as ToolStripRadioButtonMenuItem;
            int m = (int)obj.Tag;
            int? targetIndex = viewMain.ContextMenuTargetIndexNullable();
            viewMain.SetOpenMode( (OpenMode)m, targetIndex );
        }

        /// <summary>
        /// Scrolls so the right-clicked image comes first.
        /// </summary>
        public void SetFirst_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            viewMain.ScrollTo( true, targetIndex, null );
        }

        /// <summary>
        /// The view state is stored first, so the dialog edits current values. The dialog is given
        /// the shared settings objects, and its Apply event runs FormSettings_Apply.
        /// </summary>
        public void Setting_Click( object sender, EventArgs e )
        {
            viewMain.StoreSettings( Settings.Get );

            FormSettings f = new FormSettings( doc );
            f.Settings = Settings.Get;
            f.FnameFilterSetting = FnameFilterSetting.Get;
            f.FolderFnameFilterSetting = FolderFnameFilterSetting.Get;
            f.Apply += new FormSettings.ApplyHandler( FormSettings_Apply );

            f.ShowDialog( this );
        }

        /// <summary>
        /// Opens the same settings dialog with Design set.
        /// </summary>
        public void Design_Click( object sender, EventArgs e )
        {
            viewMain.StoreSettings( Settings.Get );

            FormSettings f = new FormSettings( doc );
            f.Design = true;
            f.Settings = Settings.Get;
            f.FnameFilterSetting = FnameFilterSetting.Get;
            f.FolderFnameFilterSetting = FolderFnameFilterSetting.Get;
            f.Apply += new FormSettings.ApplyHandler( FormSettings_Apply );

            f.ShowDialog( this );
        }

        public void ShowInfo_Click( object sender, EventArgs e )
        {
            SettingsManager.Get.SetShowInfo( !Settings.Get.ShowInfo, this );
        }

        public void ShowScrollBar_Click( object sender, EventArgs e )
        {
            SettingsManager.Get.SetShowScrollBar( !Settings.Get.ShowScrollBar, this );
        }

        public void RateTypeFit_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRate( RateType.Fit, 1.0, targetIndex, clickPoint );
        }

        public void RateTypeFull_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRate( RateType.Full, 1.0, targetIndex, clickPoint );
        }

        public void OriginalSize_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRate( RateType.Custom, 1.0, targetIndex, clickPoint );
        }

        /// <summary>
        /// The Tag holds a NamedRate, and its value is applied as a custom rate.
        /// </summary>
        public void Rate_Click( object sender, EventArgs e )
        {
            ToolStripRadioButtonMenuItem obj = (ToolStripRadioButtonMenuItem)sender;
            NamedRate r = (NamedRate)obj.Tag;
            double rate = r.Value;
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRate( RateType.Custom, rate, targetIndex, clickPoint );
        }

        public void SetRatio_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRatio( targetIndex, clickPoint, true );
        }

        /// <summary>
        /// The Tag holds the FrameRatioType as an integer, so it is unboxed to int before the enum
        /// cast.
        /// </summary>
        public void Ratio_Click( object sender, EventArgs e )
        {
            ToolStripRadioButtonMenuItem obj = sender as ToolStripRadioButtonMenuItem;
            FrameRatioType fType = (FrameRatioType)(int)obj.Tag;
            Ratio_Impl( fType );
        }

        /// <summary>
        /// The Tag holds the row count to apply at the right-clicked image.
        /// </summary>
        public void Row_Click( object sender, EventArgs e )
        {
            ToolStripRadioButtonMenuItem obj = sender as ToolStripRadioButtonMenuItem;
            int rows = (int)obj.Tag;
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.SetRows( rows, targetIndex, clickPoint );
        }

        public void PageDown_Click( object sender, EventArgs e )
        {
            viewMain.PageDelta( WinUtil.WheelDelta( false ) );
        }

        public void PageUp_Click( object sender, EventArgs e )
        {
            viewMain.PageDelta( WinUtil.WheelDelta( true ) );
        }

        public void FrameDown_Click( object sender, EventArgs e )
        {
            viewMain.FrameDelta( WinUtil.WheelDelta( false ) );
        }

        public void FrameUp_Click( object sender, EventArgs e )
        {
            viewMain.FrameDelta( WinUtil.WheelDelta( true ) );
        }

        public void Zooming_Click( object sender, EventArgs e )
        {
            int targetIndex = viewMain.ContextMenuTargetIndex();
            Point? clickPoint = viewMain.ContextMenuPoint();
            viewMain.FlipRows( targetIndex, clickPoint );
        }

        public void AppAbout_Click( object sender, EventArgs e )
        {
            FormAbout f = new FormAbout();
            f.ShowDialog( this );
        }

        /// <summary>
        /// ProductManager is notified only when the registration dialog returns OK.
        /// </summary>
        public void Regist_Click( object sender, EventArgs e )
        {
            FormRegist f = new FormRegist();
            if ( f.ShowDialog( this ) == DialogResult.OK ) {
                ProductManager.Get.OnChanged();
            }
        }

        public void OpenHomepage_Click( object sender, EventArgs e )
        {
            ShellUtil.OpenUrl( this, Resources.StringHomepageUrl );
        }

        public void OpenUsage_Click( object sender, EventArgs e )
        {
            ShellUtil.OpenUrl( this, Resources.StringUsageUrl );
        }

        /// <summary>
        /// Both title items, in the image menu and the space menu, show this hint message.
        /// </summary>
        public void Title_Click( object sender, EventArgs e )
        {
            FormQuery f = new FormQuery();
            f.QueryOK( this, Resources.StringHowToContextMenuScroll );
        }

        public void Play_Click( object sender, EventArgs e )
        {
            viewMain.Playing = true;
        }

        public void Stop_Click( object sender, EventArgs e )
        {
            viewMain.Playing = false;
        }

        public void Loop_Click( object sender, EventArgs e )
        {
            viewMain.Loop = !viewMain.Loop;
        }

        public void AutoSkip_Click( object sender, EventArgs e )
        {
            viewMain.AutoSkip = !viewMain.AutoSkip;
        }

        public void AddFavorite_Click( object sender, EventArgs e )
        {
            UI.AddFavorite( this, viewMain.ContextMenuTargets );
        }

        public void AddFavoriteFolder_Click( object sender, EventArgs e )
        {
            UI.AddFavorite( this, doc.FolderPath );
        }

        public void SelectAll_Click( object sender, EventArgs e )
        {
            viewMain.SelectManager.SelectAll();
        }

        public void DeselectAll_Click( object sender, EventArgs e )
        {
            viewMain.SelectManager.DeselectAll();
        }

        public void Cut_Click( object sender, EventArgs e )
        {
            EditSideOrView( EditableUtil.Cut );
        }

        public void Copy_Click( object sender, EventArgs e )
        {
            EditSideOrView( EditableUtil.Copy );
        }

        public void Delete_Click( object sender, EventArgs e )
        {
            EditSideOrView( EditableUtil.Delete );
        }

        public void Paste_Click( object sender, EventArgs e )
        {
            EditSideOrView( EditableUtil.Paste );
        }

        public void PasteLink_Click( object sender, EventArgs e )
        {
            EditSideOrView( EditableUtil.PasteLink );
        }

        public void PinMenu_Click( object sender, EventArgs e )
        {
            viewMain.IsMenuPinned = !viewMain.IsMenuPinned;
        }

        public void PinSide_Click( object sender, EventArgs e )
        {
            viewMain.IsSidePinned = !viewMain.IsSidePinned;
        }

        public void MinimizeMenu_Click( object sender, EventArgs e )
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Only leaves fullscreen. In a normal window it does nothing.
        /// </summary>
        public void RestoreMenu_Click( object sender, EventArgs e )
        {
            if ( fullscreenManager.IsFullscreen ) {
                fullscreenManager.IsFullscreen = false;
            }
        }

        public void CloseMenu_Click( object sender, EventArgs e )
        {
            Close();
        }

        #endregion // Commands

        /// <summary>
        /// Posting queues the message, so the focus check in WndProc runs after activation has
        /// finished.
        /// </summary>
        private void FormMain_Activated( object sender, EventArgs e )
        {
            // PostMessage の方が sendmessage より強いみたいなのでこっち
            WinApi.PostMessage( Handle, WM_DUMMYFOCUS, IntPtr.Zero, IntPtr.Zero );
        }

        #region Designer

        /// <summary>
        /// Owns both context menus, and Dispose releases them.
        /// </summary>
        private IContainer components = null;
        private ContextMenuStrip contextMenuStripImage;
        private ToolStripMenuItem TitleToolStripMenuItem;
        private ToolStripMenuItem ExplorerToolStripMenuItem;
        private ToolStripMenuItem SetFirstToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem SetRatioToolStripMenuItem;
        private ToolStripMenuItem RatioToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem OriginalSizeToolStripMenuItem;
        private ToolStripMenuItem RateToolStripMenuItem;
        private ToolStripMenuItem WallpaperToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem CutToolStripMenuItem;
        private ToolStripMenuItem CopyToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ContextMenuStrip contextMenuStripSpace;
        private ToolStripMenuItem S_AddFavoriteFolderToolStripMenuItem;
        private ToolStripMenuItem ExplorerFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem S_PasteToolStripMenuItem;
        private ToolStripMenuItem S_PasteLinkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem SelectAllToolStripMenuItem;
        private ToolStripMenuItem S_TitleToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem RateTypeFitToolStripMenuItem;
        private ToolStripMenuItem RateTypeFullToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem ShellOpenToolStripMenuItem;
        private ToolStripMenuItem AddFavoriteToolStripMenuItem;
        private ToolStripMenuItem OpenLinkTargetToolStripMenuItem;
        private ToolStripMenuItem OpenLinkTargetFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem OpenModeToolStripMenuItem;
        private ToolStripMenuItem AddFavoriteFolderToolStripMenuItem;
        private ToolStripMenuItem S_RatioToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem PasteToolStripMenuItem;
        private ToolStripMenuItem PasteLinkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem DeleteFolderToolStripMenuItem;

        /// <summary>
        /// Builds both context menus and their items, applies text and other properties from the
        /// resources, and wires most Click handlers plus the two Opening handlers and the form's
        /// Activated, FormClosing and Load events. The Rate, OpenMode, Ratio and S_Ratio items get
        /// their drop-downs, and the Wallpaper, OpenLinkTarget, OpenLinkTargetFolder and
        /// DeleteFolder items get their click handlers, in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager( typeof( FormMain ) );
            this.contextMenuStripImage = new ContextMenuStrip( this.components );
            this.TitleToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.SetFirstToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.RateTypeFitToolStripMenuItem = new ToolStripMenuItem();
            this.RateTypeFullToolStripMenuItem = new ToolStripMenuItem();
            this.OriginalSizeToolStripMenuItem = new ToolStripMenuItem();
            this.RateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.OpenModeToolStripMenuItem = new ToolStripMenuItem();
            this.SetRatioToolStripMenuItem = new ToolStripMenuItem();
            this.RatioToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.CutToolStripMenuItem = new ToolStripMenuItem();
            this.CopyToolStripMenuItem = new ToolStripMenuItem();
            this.PasteToolStripMenuItem = new ToolStripMenuItem();
            this.PasteLinkToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.ExplorerToolStripMenuItem = new ToolStripMenuItem();
            this.ShellOpenToolStripMenuItem = new ToolStripMenuItem();
            this.WallpaperToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.OpenLinkTargetToolStripMenuItem = new ToolStripMenuItem();
            this.AddFavoriteToolStripMenuItem = new ToolStripMenuItem();
            this.AddFavoriteFolderToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripSpace = new ContextMenuStrip( this.components );
            this.S_TitleToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.OpenLinkTargetFolderToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.S_AddFavoriteFolderToolStripMenuItem = new ToolStripMenuItem();
            this.ExplorerFolderToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.S_RatioToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.S_PasteToolStripMenuItem = new ToolStripMenuItem();
            this.S_PasteLinkToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.DeleteFolderToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.SelectAllToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripImage.SuspendLayout();
            this.contextMenuStripSpace.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripImage
            // 
            this.contextMenuStripImage.Items.AddRange( new ToolStripItem[] {
                this.TitleToolStripMenuItem,
                this.toolStripSeparator2,
                this.SetFirstToolStripMenuItem,
                this.toolStripSeparator6,
                this.RateTypeFitToolStripMenuItem,
                this.RateTypeFullToolStripMenuItem,
                this.OriginalSizeToolStripMenuItem,
                this.RateToolStripMenuItem,
                this.toolStripSeparator9,
                this.OpenModeToolStripMenuItem,
                this.SetRatioToolStripMenuItem,
                this.RatioToolStripMenuItem,
                this.toolStripSeparator5,
                this.CutToolStripMenuItem,
                this.CopyToolStripMenuItem,
                this.PasteToolStripMenuItem,
                this.PasteLinkToolStripMenuItem,
                this.toolStripSeparator3,
                this.DeleteToolStripMenuItem,
                this.toolStripSeparator8,
                this.ExplorerToolStripMenuItem,
                this.ShellOpenToolStripMenuItem,
                this.WallpaperToolStripMenuItem,
                this.toolStripSeparator4,
                this.OpenLinkTargetToolStripMenuItem,
                this.AddFavoriteToolStripMenuItem,
                this.AddFavoriteFolderToolStripMenuItem } );
            this.contextMenuStripImage.Name = "contextMenuStripMain";
            resources.ApplyResources( this.contextMenuStripImage, "contextMenuStripImage" );
            this.contextMenuStripImage.Opening += new CancelEventHandler( this.contextMenuStripImage_Opening );
            // 
            // TitleToolStripMenuItem
            // 
            this.TitleToolStripMenuItem.Name = "TitleToolStripMenuItem";
            resources.ApplyResources( this.TitleToolStripMenuItem, "TitleToolStripMenuItem" );
            this.TitleToolStripMenuItem.Click += new EventHandler( this.Title_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
            // 
            // SetFirstToolStripMenuItem
            // 
            this.SetFirstToolStripMenuItem.Name = "SetFirstToolStripMenuItem";
            resources.ApplyResources( this.SetFirstToolStripMenuItem, "SetFirstToolStripMenuItem" );
            this.SetFirstToolStripMenuItem.Click += new EventHandler( this.SetFirst_Click );
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources( this.toolStripSeparator6, "toolStripSeparator6" );
            // 
            // RateTypeFitToolStripMenuItem
            // 
            this.RateTypeFitToolStripMenuItem.Name = "RateTypeFitToolStripMenuItem";
            resources.ApplyResources( this.RateTypeFitToolStripMenuItem, "RateTypeFitToolStripMenuItem" );
            this.RateTypeFitToolStripMenuItem.Click += new EventHandler( this.RateTypeFit_Click );
            // 
            // RateTypeFullToolStripMenuItem
            // 
            this.RateTypeFullToolStripMenuItem.Name = "RateTypeFullToolStripMenuItem";
            resources.ApplyResources( this.RateTypeFullToolStripMenuItem, "RateTypeFullToolStripMenuItem" );
            this.RateTypeFullToolStripMenuItem.Click += new EventHandler( this.RateTypeFull_Click );
            // 
            // OriginalSizeToolStripMenuItem
            // 
            this.OriginalSizeToolStripMenuItem.Name = "OriginalSizeToolStripMenuItem";
            resources.ApplyResources( this.OriginalSizeToolStripMenuItem, "OriginalSizeToolStripMenuItem" );
            this.OriginalSizeToolStripMenuItem.Click += new EventHandler( this.OriginalSize_Click );
            // 
            // RateToolStripMenuItem
            // 
            this.RateToolStripMenuItem.Name = "RateToolStripMenuItem";
            resources.ApplyResources( this.RateToolStripMenuItem, "RateToolStripMenuItem" );
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources( this.toolStripSeparator9, "toolStripSeparator9" );
            // 
            // OpenModeToolStripMenuItem
            // 
            this.OpenModeToolStripMenuItem.Name = "OpenModeToolStripMenuItem";
            resources.ApplyResources( this.OpenModeToolStripMenuItem, "OpenModeToolStripMenuItem" );
            // 
            // SetRatioToolStripMenuItem
            // 
            this.SetRatioToolStripMenuItem.Name = "SetRatioToolStripMenuItem";
            resources.ApplyResources( this.SetRatioToolStripMenuItem, "SetRatioToolStripMenuItem" );
            this.SetRatioToolStripMenuItem.Click += new EventHandler( this.SetRatio_Click );
            // 
            // RatioToolStripMenuItem
            // 
            this.RatioToolStripMenuItem.Name = "RatioToolStripMenuItem";
            resources.ApplyResources( this.RatioToolStripMenuItem, "RatioToolStripMenuItem" );
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources( this.toolStripSeparator5, "toolStripSeparator5" );
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            resources.ApplyResources( this.CutToolStripMenuItem, "CutToolStripMenuItem" );
            this.CutToolStripMenuItem.Click += new EventHandler( this.Cut_Click );
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            resources.ApplyResources( this.CopyToolStripMenuItem, "CopyToolStripMenuItem" );
            this.CopyToolStripMenuItem.Click += new EventHandler( this.Copy_Click );
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            resources.ApplyResources( this.PasteToolStripMenuItem, "PasteToolStripMenuItem" );
            this.PasteToolStripMenuItem.Click += new EventHandler( this.Paste_Click );
            // 
            // PasteLinkToolStripMenuItem
            // 
            this.PasteLinkToolStripMenuItem.Name = "PasteLinkToolStripMenuItem";
            resources.ApplyResources( this.PasteLinkToolStripMenuItem, "PasteLinkToolStripMenuItem" );
            this.PasteLinkToolStripMenuItem.Click += new EventHandler( this.PasteLink_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources( this.toolStripSeparator3, "toolStripSeparator3" );
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            resources.ApplyResources( this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem" );
            this.DeleteToolStripMenuItem.Click += new EventHandler( this.Delete_Click );
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources( this.toolStripSeparator8, "toolStripSeparator8" );
            // 
            // ExplorerToolStripMenuItem
            // 
            this.ExplorerToolStripMenuItem.Name = "ExplorerToolStripMenuItem";
            resources.ApplyResources( this.ExplorerToolStripMenuItem, "ExplorerToolStripMenuItem" );
            this.ExplorerToolStripMenuItem.Click += new EventHandler( this.Explorer_Click );
            // 
            // ShellOpenToolStripMenuItem
            // 
            this.ShellOpenToolStripMenuItem.Name = "ShellOpenToolStripMenuItem";
            resources.ApplyResources( this.ShellOpenToolStripMenuItem, "ShellOpenToolStripMenuItem" );
            this.ShellOpenToolStripMenuItem.Click += new EventHandler( this.ShellOpen_Click );
            // 
            // WallpaperToolStripMenuItem
            // 
            this.WallpaperToolStripMenuItem.Name = "WallpaperToolStripMenuItem";
            resources.ApplyResources( this.WallpaperToolStripMenuItem, "WallpaperToolStripMenuItem" );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources( this.toolStripSeparator4, "toolStripSeparator4" );
            // 
            // OpenLinkTargetToolStripMenuItem
            // 
            this.OpenLinkTargetToolStripMenuItem.Name = "OpenLinkTargetToolStripMenuItem";
            resources.ApplyResources( this.OpenLinkTargetToolStripMenuItem, "OpenLinkTargetToolStripMenuItem" );
            // 
            // AddFavoriteToolStripMenuItem
            // 
            this.AddFavoriteToolStripMenuItem.Name = "AddFavoriteToolStripMenuItem";
            resources.ApplyResources( this.AddFavoriteToolStripMenuItem, "AddFavoriteToolStripMenuItem" );
            this.AddFavoriteToolStripMenuItem.Click += new EventHandler( this.AddFavorite_Click );
            // 
            // AddFavoriteFolderToolStripMenuItem
            // 
            this.AddFavoriteFolderToolStripMenuItem.Name = "AddFavoriteFolderToolStripMenuItem";
            resources.ApplyResources( this.AddFavoriteFolderToolStripMenuItem, "AddFavoriteFolderToolStripMenuItem" );
            this.AddFavoriteFolderToolStripMenuItem.Click += new EventHandler( this.AddFavoriteFolder_Click );
            // 
            // contextMenuStripSpace
            // 
            this.contextMenuStripSpace.Items.AddRange( new ToolStripItem[] {
                this.S_TitleToolStripMenuItem,
                this.toolStripSeparator7,
                this.OpenLinkTargetFolderToolStripMenuItem,
                this.toolStripSeparator12,
                this.S_AddFavoriteFolderToolStripMenuItem,
                this.ExplorerFolderToolStripMenuItem,
                this.toolStripSeparator1,
                this.S_RatioToolStripMenuItem,
                this.toolStripSeparator13,
                this.S_PasteToolStripMenuItem,
                this.S_PasteLinkToolStripMenuItem,
                this.toolStripSeparator10,
                this.DeleteFolderToolStripMenuItem,
                this.toolStripSeparator11,
                this.SelectAllToolStripMenuItem } );
            this.contextMenuStripSpace.Name = "contextMenuStripSpace";
            resources.ApplyResources( this.contextMenuStripSpace, "contextMenuStripSpace" );
            this.contextMenuStripSpace.Opening += new CancelEventHandler( this.contextMenuStripSpace_Opening );
            // 
            // S_TitleToolStripMenuItem
            // 
            this.S_TitleToolStripMenuItem.Name = "S_TitleToolStripMenuItem";
            resources.ApplyResources( this.S_TitleToolStripMenuItem, "S_TitleToolStripMenuItem" );
            this.S_TitleToolStripMenuItem.Click += new EventHandler( this.Title_Click );
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources( this.toolStripSeparator7, "toolStripSeparator7" );
            // 
            // OpenLinkTargetFolderToolStripMenuItem
            // 
            this.OpenLinkTargetFolderToolStripMenuItem.Name = "OpenLinkTargetFolderToolStripMenuItem";
            resources.ApplyResources( this.OpenLinkTargetFolderToolStripMenuItem, "OpenLinkTargetFolderToolStripMenuItem" );
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources( this.toolStripSeparator12, "toolStripSeparator12" );
            // 
            // S_AddFavoriteFolderToolStripMenuItem
            // 
            this.S_AddFavoriteFolderToolStripMenuItem.Name = "S_AddFavoriteFolderToolStripMenuItem";
            resources.ApplyResources( this.S_AddFavoriteFolderToolStripMenuItem, "S_AddFavoriteFolderToolStripMenuItem" );
            this.S_AddFavoriteFolderToolStripMenuItem.Click += new EventHandler( this.AddFavoriteFolder_Click );
            // 
            // ExplorerFolderToolStripMenuItem
            // 
            this.ExplorerFolderToolStripMenuItem.Name = "ExplorerFolderToolStripMenuItem";
            resources.ApplyResources( this.ExplorerFolderToolStripMenuItem, "ExplorerFolderToolStripMenuItem" );
            this.ExplorerFolderToolStripMenuItem.Click += new EventHandler( this.ExplorerFolder_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
            // 
            // S_RatioToolStripMenuItem
            // 
            this.S_RatioToolStripMenuItem.Name = "S_RatioToolStripMenuItem";
            resources.ApplyResources( this.S_RatioToolStripMenuItem, "S_RatioToolStripMenuItem" );
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources( this.toolStripSeparator13, "toolStripSeparator13" );
            // 
            // S_PasteToolStripMenuItem
            // 
            this.S_PasteToolStripMenuItem.Name = "S_PasteToolStripMenuItem";
            resources.ApplyResources( this.S_PasteToolStripMenuItem, "S_PasteToolStripMenuItem" );
            this.S_PasteToolStripMenuItem.Click += new EventHandler( this.Paste_Click );
            // 
            // S_PasteLinkToolStripMenuItem
            // 
            this.S_PasteLinkToolStripMenuItem.Name = "S_PasteLinkToolStripMenuItem";
            resources.ApplyResources( this.S_PasteLinkToolStripMenuItem, "S_PasteLinkToolStripMenuItem" );
            this.S_PasteLinkToolStripMenuItem.Click += new EventHandler( this.PasteLink_Click );
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources( this.toolStripSeparator10, "toolStripSeparator10" );
            // 
            // DeleteFolderToolStripMenuItem
            // 
            this.DeleteFolderToolStripMenuItem.Name = "DeleteFolderToolStripMenuItem";
            resources.ApplyResources( this.DeleteFolderToolStripMenuItem, "DeleteFolderToolStripMenuItem" );
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources( this.toolStripSeparator11, "toolStripSeparator11" );
            // 
            // SelectAllToolStripMenuItem
            // 
            this.SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            resources.ApplyResources( this.SelectAllToolStripMenuItem, "SelectAllToolStripMenuItem" );
            this.SelectAllToolStripMenuItem.Click += new EventHandler( this.SelectAll_Click );
            // 
            // FormMain
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Name = "FormMain";
            this.Activated += new EventHandler( this.FormMain_Activated );
            this.FormClosing += new FormClosingEventHandler( this.FormMain_FormClosing );
            this.Load += new EventHandler( this.FormMain_Load );
            this.contextMenuStripImage.ResumeLayout( false );
            this.contextMenuStripSpace.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion // Designer
    }
}
