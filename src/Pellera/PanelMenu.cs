/*
 * Builds the top bar of the main form as a user control. It holds a menu strip, two navigation
 * buttons, an address box and a search box inside a split container, and a button that opens
 * search options. The constructor creates the generated menu items and subscribes to settings
 * events. SetMain must be called next: it routes menu clicks to the main form and to command
 * classes, and it subscribes to view, history and fullscreen events. Those events flow back into
 * check marks and enabled states. A 100 ms timer started on Load copies the search box text into
 * the view's search setting. Auto-hide callbacks read the menu activation flag and a short
 * stopwatch to decide whether the bar may shrink.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using BELLERO;
using BELLERO.ImageLoaderNS;

namespace Pellera
{
    /// <summary>
    /// A user control owned by the main form. Its menu items stay partly unwired until SetMain
    /// supplies the form and its main view.
    /// </summary>
    class PanelMenu : UserControl
    {
        /// <summary>
        /// Raised with the address ComboBox as sender, both when Enter is pressed there and when a
        /// history entry is committed from its dropdown. Handlers can read Address to get the
        /// target text.
        /// </summary>
        public event EventHandler Navigate;

        /// <summary>
        /// Forwards mouse wheel input from this panel to subscribers, except while a ComboBox is
        /// the active control.
        /// </summary>
        public event MouseEventHandler Wheel;

        /// <summary>
        /// Layout is suspended for the whole build so the many item insertions and font changes are
        /// laid out once, at ResumeLayout.
        /// </summary>
        public PanelMenu()
        {
            SuspendLayout();

            InitializeComponent();

            // ComboBoxを追加する。
            comboBoxAddress = ComboBoxEx.ReplacePanel(panelAddress);
            // The ComboBoxEx instances replace the designer panels, so they are created here
            // rather than in InitializeComponent, and their events are attached by hand.
            comboBoxAddress.Name = "comboBoxAddress";
            // Enter and a committed dropdown selection both end in the Navigate event; opening the
            // dropdown reloads the open history first.
            comboBoxAddress.EnterKey += comboBoxAddress_EnterKey;
            comboBoxAddress.DropDown += comboBoxAddress_DropDown;
            comboBoxAddress.SelectionChangeCommitted += comboBoxAddress_SelectionChangeCommitted;

            // The search box keeps its history in SearchHistory. Enter and loss of focus push the
            // current text into it, and opening the dropdown reloads the list.
            comboBoxSearch = ComboBoxEx.ReplacePanel(panelSearch);
            comboBoxSearch.Name = "comboBoxSearch";
            comboBoxSearch.EnterKey += comboBoxSearch_EnterKey;
            comboBoxSearch.BackgroundImage = Properties.Resources.SearchIcon;
            comboBoxSearch.DropDown += comboBoxSearch_DropDown;
            comboBoxSearch.LostFocus += comboBoxSearch_LostFocus;

            toolTip.SetToolTip(comboBoxSearch, Properties.Resources.StringTipSearch);

            // Buttons checked in ProcessCmdKey: while one of them has focus, keys for which
            // IsButtonKey holds are left to the button instead of being treated as command keys.
            this.all_btns = new Control[]
			{ this.buttonForward
			, this.buttonBack
            , this.buttonMenu
			};

            // Toggling this item goes straight to SettingsManager. Its check mark comes back
            // through settings_OpenNextFlagsChanged once SetMain has subscribed.
            SkipEmptyFolderToolStripMenuItem.Click += SettingsManager.Get.SkipEmptyFolder_Click;

            // フィルタメニュー。
            string shortcut_right_button = Properties.Resources.StringMenuRClickSetting;

            // The index positions matter: SetMain connects index 0, 1 and 2 to FilterNone, Unsharp
            // and Mosaic, and EffectChanged checks items by those same indexes.
            FilterMenuItems = EffectCommand.CreateFilterMenu();
            this.FilterToolStripMenuItem.DropDownItems.AddRange(FilterMenuItems);
            // Only the Unsharp and Mosaic entries, plus the three single items below, get the
            // right-click hint as their shortcut display text.
            FilterMenuItems[1].ShortcutKeyDisplayString = shortcut_right_button;
            FilterMenuItems[2].ShortcutKeyDisplayString = shortcut_right_button;
            this.CcLevelToolStripMenuItem.ShortcutKeyDisplayString = shortcut_right_button;
            this.SpotlightToolStripMenuItem.ShortcutKeyDisplayString = shortcut_right_button;
            this.ColorBalanceToolStripMenuItem.ShortcutKeyDisplayString = shortcut_right_button;

            // 反転メニュー。
            InvertMenuItems = EffectCommand.CreateInvertMenu();
            // Invert entries are used by index as well: 0 none, 1 X, 2 Y, 3 both, matching
            // EffectChanged and the ConnectMenu calls in SetMain.
            this.InvertToolStripMenuItem.DropDownItems.AddRange(InvertMenuItems);

            // Check marks for all effect items are refreshed from Settings.EffectType whenever the
            // effect changes.
            SettingsManager.Get.EffectChanged += EffectChanged;

            // ページのみ。

            PageEffectMenuItems = PageEffectUtil.CreateMenu();
            // The page effect items are inserted into the slide show dropdown. Their click
            // handlers are attached in SetMain through Cmd.ConnectEffectMenus.
            MenuUtil.InsertMenuItems(this.SlideShowToolStripMenuItem.DropDown, null, PageEffectMenuItems);

            // A product state change re-evaluates which page effect items are enabled.
            ProductManager.Get.Changed += ProductManager_Changed;

            // period

            SlideShowPeriodMenuItems = NamedPeriods.Get.CreateRadioMenuItems();
            this.SlideShowPeriodToolStripMenuItem.DropDownItems.AddRange(SlideShowPeriodMenuItems);
            // Period menus write straight to SettingsManager. The matching Changed events re-check
            // the item whose tag equals the stored period.
            SlideShowPeriodMenuItems.MenuItems_Click(SettingsManager.Get.SlideShowPeriod_Click);
			SettingsManager.Get.SlideShowPeriodChanged += SlideShowPeriodChanged;

            PageActionPeriodMenuItems = UI.CreateActionPeriodMenuItems();
            this.PageActionPeriodToolStripMenuItem.DropDownItems.AddRange(PageActionPeriodMenuItems);
            PageActionPeriodMenuItems.MenuItems_Click(SettingsManager.Get.PageActionPeriod_Click);
            SettingsManager.Get.PageActionPeriodChanged += PageActionPeriodChanged;

            // The open mode, rate, ratio and row items are built here, but their click handlers
            // are attached in SetMain because they call the main form.
            OpenModeMenuItems = UI.CreateOpenModeMenuItems();
            this.OpenModeToolStripMenuItem.DropDownItems.AddRange(OpenModeMenuItems);

            RateMenuItems = NamedRates.Get.CreateToolStripRadioButtonMenuItems(100, 22);
            this.RateToolStripMenuItem.DropDownItems.AddRange(RateMenuItems);

            RatioMenuItems = UI.CreateRatioMenuItems();
            this.RatioToolStripMenuItem.DropDownItems.AddRange(RatioMenuItems);

            RowMenuItems = UI.CreateRowMenuItems();
            this.RowToolStripMenuItem.DropDownItems.AddRange(RowMenuItems);

            SortMenuItems = UI.CreateSortMenuItems();
            // Sort items are a ToolStripItem array rather than radio items. Clicks go to
            // SortCommand in SetMain, and checks are matched by tag in view_SortTypeChanged.
            MenuUtil.InsertMenuItems(SortToolStripMenuItem.DropDown, null, SortMenuItems);

            // The bookmark path is prepared before ShellItem.FromPath reads it, so the bookmark
            // tree is built from an existing root.
            Settings.Get.PrepareBookmarkPath();
            var rootBookmark = ShellItem.FromPath(Settings.Get.BookmarkPath);
            bookmarkTree = new BookmarkTree(rootBookmark);

            // The bookmark tree fills the bookmark menu around the explorer entry and routes
            // clicks and mouse downs on bookmark entries to BookmarkCommand.
            bookmarkTree.SetMenu(BookmarkToolStripMenuItem, ExplorerBookmarkToolStripMenuItem, BookmarkCommand.ClickS, BookmarkCommand.MouseDown);

            ExplorerBookmarkToolStripMenuItem.Click += ExplorerBookmarkCommand.ClickS;

            // The four window buttons are created in code from gray images rather than in the
            // designer.
            this.PinToolStripMenuItem = Design.CreateGrayButton(Properties.Resources.BtnGrayPin);
            this.MinimizeToolStripMenuItem = Design.CreateGrayButton(Properties.Resources.BtnGrayMinimize);
            this.RestoreToolStripMenuItem = Design.CreateGrayButton(Properties.Resources.BtnGrayRestore);
            this.CloseToolStripMenuItem = Design.CreateGrayButton(Properties.Resources.BtnGrayClose);

            // 右寄せ。
            originalMenuStripCount = this.menuStrip.Items.Count;
            // The window buttons go after all designer menus; the item count before them is stored
            // first. Pin is the only one shown at first; the other three appear only in
            // fullscreen, see main_IsFullscreenChanged.
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.CloseToolStripMenuItem, this.RestoreToolStripMenuItem, this.MinimizeToolStripMenuItem, this.PinToolStripMenuItem });

            this.CloseToolStripMenuItem.Available = false;
            this.RestoreToolStripMenuItem.Available = false;
            this.MinimizeToolStripMenuItem.Available = false;
            this.PinToolStripMenuItem.Available = true;

            // メニュー発動後にキーボードアクティブを切る
            foreach (ToolStripMenuItem child in this.menuStrip.Items) {
                // This loop runs after the window buttons were added, so they get the handler too.
                // The foreach casts each item to ToolStripMenuItem, so any other kind of item
                // placed directly on menuStrip would throw here.
                child.DropDownClosed += TopMenu_DropDownClosed;
            }

            // フォントを設定する。
            initialFontSize = this.Font.SizeInPoints;
            // The designer font sizes are kept as a base so that UpdateFonts always scales from
            // them and repeated touch mode toggles never compound the factor.
            initialMenuFontSize = this.menuStrip.Font.SizeInPoints;
            UpdateFonts();

            ResumeLayout();

            // Subscribed after ResumeLayout, so a touch mode change runs its own suspend and
            // resume cycle.
            SettingsManager.Get.TouchModeChanged += TouchModeChanged;

            // Files dropped on the panel are handed by FileDropManager to UI.DropOpen.
            this.AllowDrop = true;
            dropManager = new FileDropManager();
            dropManager.Open += UI.DropOpen;
            dropManager.Control = this;
        }

        /// <summary>
        /// Filled in the constructor with the forward, back and menu buttons; read only by
        /// ProcessCmdKey.
        /// </summary>
        protected Control[] all_btns;

        /// <summary>
        /// Point sizes read before the first UpdateFonts; the base for the 1.3 touch scale.
        /// </summary>
        float initialFontSize;
        float initialMenuFontSize;

        /// <summary>
        /// Generated menu arrays kept so that settings and view change handlers can move check
        /// marks by index or tag.
        /// </summary>
        ToolStripRadioButtonMenuItem[] FilterMenuItems;
        ToolStripRadioButtonMenuItem[] InvertMenuItems;
        ToolStripRadioButtonMenuItem[] PageEffectMenuItems;
        ToolStripRadioButtonMenuItem[] SlideShowPeriodMenuItems;
        ToolStripRadioButtonMenuItem[] PageActionPeriodMenuItems;
        ToolStripItem[] SortMenuItems;
        ToolStripRadioButtonMenuItem[] OpenModeMenuItems;
        ToolStripRadioButtonMenuItem[] RateMenuItems;
        ToolStripRadioButtonMenuItem[] RatioMenuItems;
        ToolStripRadioButtonMenuItem[] RowMenuItems;
        /// <summary>
        /// Rebuilt on every click of the menu button; the previous set is removed from the context
        /// menu first.
        /// </summary>
        ToolStripMenuItem[] FnameFilterItems;

        private ToolStripMenuItem PinToolStripMenuItem;
        private ToolStripMenuItem MinimizeToolStripMenuItem;
        private ToolStripMenuItem RestoreToolStripMenuItem;
        private ToolStripMenuItem CloseToolStripMenuItem;

        /// <summary>
        /// Count of menuStrip items before the window buttons were appended.
        /// </summary>
        int originalMenuStripCount;

        FileDropManager dropManager;

        BookmarkTree bookmarkTree;

        /// <summary>
        /// Null until SetMain. Every dropdown opening handler tests it before calling into the
        /// form.
        /// </summary>
        FormMain main;

        /// <summary>
        /// Call once, after construction. Each call adds handlers again to the items, settings,
        /// history and view events, and nothing here removes them.
        /// </summary>
        public void SetMain(FormMain main)
        {
            this.main = main;

            // ハンドルする。
            OpenNextToolStripMenuItem.Click += new EventHandler(OpenNextCommand.ClickS);
            OpenPrevToolStripMenuItem.Click += new EventHandler(OpenPrevCommand.ClickS);
            this.OpenParentToolStripMenuItem.Click += OpenParentCommand.ClickS;
            this.OpenToolStripMenuItem.Click += OpenCommand.ClickS;
            this.DeleteToolStripMenuItem.Click += new EventHandler(main.Delete_Click);
            this.DeleteFolderToolStripMenuItem.Click += Commands.DeleteFolder.Click;
            this.ExitToolStripMenuItem.Click += new EventHandler(main.Exit_Click);
            this.CutToolStripMenuItem.Click += new EventHandler(main.Cut_Click);
            this.CopyToolStripMenuItem.Click += new EventHandler(main.Copy_Click);
            this.PasteToolStripMenuItem.Click += new EventHandler(main.Paste_Click);
            this.PasteLinkToolStripMenuItem.Click += new EventHandler(main.PasteLink_Click);
            this.SelectAllToolStripMenuItem.Click += new EventHandler(main.SelectAll_Click);
            this.DeselectAllToolStripMenuItem.Click += new EventHandler(main.DeselectAll_Click);
            this.ShowInfoToolStripMenuItem.Click += new EventHandler(main.ShowInfo_Click);
            this.ShowScrollBarToolStripMenuItem.Click += new EventHandler(main.ShowScrollBar_Click);
            RateTypeFitToolStripMenuItem.Click += new EventHandler(main.RateTypeFit_Click);
            RateTypeFullToolStripMenuItem.Click += new EventHandler(main.RateTypeFull_Click);
            OriginalSizeToolStripMenuItem.Click += new EventHandler(main.OriginalSize_Click);
            // These radio groups report clicks to the main form, which changes the view; the view
            // events subscribed in SetView then move the check marks.
            RateMenuItems.MenuItems_Click(main.Rate_Click);
            OpenModeMenuItems.MenuItems_Click(main.OpenMode_Click);
            RatioMenuItems.MenuItems_Click(main.Ratio_Click);
            RowMenuItems.MenuItems_Click(main.Row_Click);

            // Each effect command is tied to a fixed item index. The order must match what
            // EffectChanged computes for FilterMenuItems and InvertMenuItems.
            Cmd.FilterNone.ConnectMenu(FilterMenuItems[0]);
            Cmd.Unsharp.ConnectMenu(FilterMenuItems[1]);
            Cmd.Mosaic.ConnectMenu(FilterMenuItems[2]);
            Cmd.Level.ConnectMenu(CcLevelToolStripMenuItem);
            Cmd.Mono.ConnectMenu(CcMonoToolStripMenuItem);
            Cmd.InvertColor.ConnectMenu(CcInvertToolStripMenuItem);
            Cmd.InvertNone.ConnectMenu(InvertMenuItems[0]);
            Cmd.InvertX.ConnectMenu(InvertMenuItems[1]);
            Cmd.InvertY.ConnectMenu(InvertMenuItems[2]);
            Cmd.InvertXY.ConnectMenu(InvertMenuItems[3]);
            Cmd.Spotlight.ConnectMenu(SpotlightToolStripMenuItem);
            Cmd.ColorBalance.ConnectMenu(ColorBalanceToolStripMenuItem);

            SortMenuItems.MenuItems_Click(SortCommand.ClickS);

            this.SettingToolStripMenuItem.Click += new EventHandler(main.Setting_Click);
            this.DesignToolStripMenuItem.Click += new EventHandler(main.Design_Click);
            this.TopMostToolStripMenuItem.Click += new EventHandler(main.TopMost_Click);
			this.FullscreenToolStripMenuItem.Click += new EventHandler(main.Fullscreen_Click);
			this.ReloadToolStripMenuItem.Click += new EventHandler(ReloadCommand.ClickS);
			this.AddFavoriteToolStripMenuItem.Click += new EventHandler(main.AddFavorite_Click);
            this.AddFavoriteFolderToolStripMenuItem.Click += new EventHandler(main.AddFavoriteFolder_Click);
            OpenLinkTargetFolderToolStripMenuItem.Click += OpenLinkTargetFolderCommand.ClickS;
            ExplorerFavoriteToolStripMenuItem.Click += ExplorerFavoriteCommand.ClickS;
            this.PageDownToolStripMenuItem.Click += new EventHandler(main.PageDown_Click);
            this.PageUpToolStripMenuItem.Click += new EventHandler(main.PageUp_Click);
            this.ScrollDownToolStripMenuItem.Click += new EventHandler(main.ScrollDown_Click);
            this.ScrollUpToolStripMenuItem.Click += new EventHandler(main.ScrollUp_Click);
			this.FrameDownToolStripMenuItem.Click += new EventHandler(main.FrameDown_Click);
			this.FrameUpToolStripMenuItem.Click += new EventHandler(main.FrameUp_Click);
            this.ZoomingToolStripMenuItem.Click += new EventHandler(main.Zooming_Click);
            this.ZoomInToolStripMenuItem.Click += new EventHandler(main.ZoomIn_Click);
            this.ZoomOutToolStripMenuItem.Click += new EventHandler(main.ZoomOut_Click);
            this.PlayToolStripMenuItem.Click += new EventHandler(main.Play_Click);
            this.StopToolStripMenuItem.Click += new EventHandler(main.Stop_Click);
            this.LoopToolStripMenuItem.Click += new EventHandler(main.Loop_Click);
            this.AutoSkipToolStripMenuItem.Click += new EventHandler(main.AutoSkip_Click);

            Cmd.ConnectEffectMenus(PageEffectMenuItems);

            this.AppAboutToolStripMenuItem.Click += new EventHandler(main.AppAbout_Click);
            this.RegistToolStripMenuItem.Click += new EventHandler(main.Regist_Click); 
            this.OpenHomepageToolStripMenuItem.Click += new EventHandler(main.OpenHomepage_Click);
            this.OpenUsageToolStripMenuItem.Click += new EventHandler(main.OpenUsage_Click);

            // Clicks on the window buttons appended on the right of the menu strip go to the main
            // form.
            PinToolStripMenuItem.Click += new EventHandler(main.PinMenu_Click);
            MinimizeToolStripMenuItem.Click += new EventHandler(main.MinimizeMenu_Click);
            RestoreToolStripMenuItem.Click += new EventHandler(main.RestoreMenu_Click);
            CloseToolStripMenuItem.Click += new EventHandler(main.CloseMenu_Click);

            // Back and forward run commands directly. Their enabled state follows navigation
            // history through NaviHistory_Changed.
            buttonBack.Click += BackCommand.ClickS;
            buttonForward.Click += ForwardCommand.ClickS;

            // Toggles the availability of the minimize, restore and close buttons and the
            // fullscreen check mark.
            main.FullscreenManager.IsFullscreenChanged += main_IsFullscreenChanged;

            SettingsManager.Get.OpenNextFlagsChanged += settings_OpenNextFlagsChanged;
            SettingsManager.Get.TopMostChanged += settings_TopMostChanged;
            SettingsManager.Get.ShowInfoChanged += settings_ShowInfoChanged;
            SettingsManager.Get.ShowScrollBarChanged += settings_ShowScrollBarChanged;

            NaviHistory.Get.Changed += NaviHistory_Changed;

            // Done last, so view events are only subscribed once all menu items have their
            // handlers.
            SetView(main.MainView);
        }

        /// <summary>
        /// The view whose sort, search, open mode, rate, rows and ratio settings this panel
        /// mirrors; null before SetMain.
        /// </summary>
        ViewMain view;

        /// <summary>
        /// Each call subscribes again; no handler is removed from a previous view.
        /// </summary>
        void SetView(ViewMain view)
        {
            this.view = view;
            view.SortTypeChanged += view_SortTypeChanged;
            view.SearchSettingChanged += view_SearchSettingChanged;
            view.OpenModeChanged += view_OpenModeChanged;
            view.RateChanged += view_RateChanged;
            view.RowsChanged += view_RowsChanged;
            view.FrameRatioTypeChanged += view_FrameRatioTypeChanged;
        }

        ComboBoxEx comboBoxAddress;

        ComboBoxEx comboBoxSearch;

        /// <summary>
        /// The setter also sets the tooltip to the same text, so a path too long for the box can be
        /// read in full on hover.
        /// </summary>
        public string Address
        {
            get         { return comboBoxAddress.Text; }

            set { comboBoxAddress.Text = value; toolTip.SetToolTip(comboBoxAddress, value); }
        }

        /// <summary>
        /// Holds a requested search panel width or a state code. -3 is the initial state, -2 means
        /// the restore step is done, -1 means restore with no width, and 0 or more is a width in
        /// pixels still to be applied at the next layout.
        /// </summary>
        int searchPanelWidth = -3;

        /// <summary>
        /// Reports -1 until RestoreSplitterDistance has run (field at -2); after that it returns
        /// the live width of the search panel.
        /// </summary>
        public int SearchPanelWidth
        {
            get
            {
                if (searchPanelWidth != -2) return -1;

                return splitContainer.Panel2.Width;
            }

            // Storing -1 or more here makes the next layout apply it once; storing -2 or less
            // means no restore happens.
            set { searchPanelWidth = value; }
        }

        /// <summary>
        /// Called at the end of OnLayout, so the split container already has its final width when
        /// the distance is computed.
        /// </summary>
        protected void RestoreSplitterDistance()
        {
            // Covers both the initial -3 and the finished -2, so a width is applied at most once
            // per assignment through the setter.
            if (searchPanelWidth <= -2) return;

            try {
                if (searchPanelWidth >= 0) {
                    var sc = splitContainer;
                    // The search panel is the right-hand panel, so the distance is measured from
                    // the left. Example: container 400 wide, splitter 4, search width 120 gives
                    // 400 - 4 - 120 = 276.
                    int distance = sc.Width - sc.SplitterWidth - searchPanelWidth;
                    // When the requested width leaves too little room, the distance is raised to
                    // the address panel's minimum size.
                    Util.BoundLower(ref distance, sc.Panel1MinSize);
                    sc.SplitterDistance = distance;
                }

                // A value of -1 reaches this line without moving the splitter, so it only marks
                // the restore as done.
                searchPanelWidth = -2;
            } catch(Exception ex) {
                // If setting the distance throws, the field keeps its value, so the next layout
                // tries again.
                Log.Puts("RestoreSplitterDistance Err: " + ex);
            }
        }

        /// <summary>
        /// Fonts are swapped inside one suspend and resume pair so the panel is laid out once for
        /// both changes.
        /// </summary>
        private void TouchModeChanged(object sender, EventArgs e)
        {
            SuspendLayout();

            UpdateFonts();

            ResumeLayout();
        }

        /// <summary>
        /// True between the menu strip's MenuActivate and MenuDeactivate events; also settable from
        /// outside through IsMenuActivated.
        /// </summary>
        bool activated;

        public bool IsMenuActivated
        {
            get         { return activated; }

            set         { activated = value; }
        }

        /// <summary>
        /// Touch mode multiplies both stored base sizes by 1.3, for example a 9 pt base becomes
        /// 11.7 pt; otherwise the base size is used as is.
        /// </summary>
        protected void UpdateFonts()
        {
            bool touch = Settings.Get.TouchMode;

            menuStrip.Font = FontPool.Get.GetFont(initialMenuFontSize * (touch ? 1.3f : 1f));

            Font = FontPool.Get.GetFont(initialFontSize * (touch ? 1.3f : 1f));

            // 高さが変わらないので、強引にコントロールの上辺を動かして、再描画させる
            foreach (Control c in new Control[] { comboBoxAddress, comboBoxSearch }) {
                c.Top += 1;
                c.Top -= 1;
            }
        }

        /// <summary>
        /// Started on menu deactivation; null while no grace period is pending.
        /// </summary>
        Stopwatch watchDiactivate;

        /// <summary>
        /// 隠れないようにするかどうか
        /// </summary>
        public bool AutoHide_ForceShow(object sender)
        {
            // メニューが表示中だったら隠さない
            if (activated) return true;

            // diactivate した瞬間に隠れないようにする
            if (watchDiactivate != null) {
                // Within 100 ms of the menu closing the bar still counts as shown. Once that time
                // has passed, the stopwatch is dropped so later calls skip this check.
                if (watchDiactivate.ElapsedMilliseconds < 100) return true;
                watchDiactivate.Stop();
                watchDiactivate = null;
            }

            return false;
        }

        /// <summary>
        /// 小さくするかどうか。
        /// </summary>
        public void AutoHide_Hide(object sender, CancelEventArgs e)
        {
			// The window that holds the mouse capture is read before the checks and used in the
			// last test.
			IntPtr ptr_captured = WinApi.GetCapture();

			// 検索プルダウンメニュー操作時には小さくしない。
            if (contextMenuStripSearch.AvoidAutoHide()) {
                // Each of these three early exits cancels shrinking while a dropdown or the search
                // context menu is being used.
                e.Cancel = true;
                return;
            }

			// 開くプルダウンメニュー操作時には小さくしない。
			if (comboBoxAddress.DroppedDown) {
				e.Cancel = true;
				return;
			}

			// 検索プルダウンメニュー操作時には小さくしない。
			if (comboBoxSearch.DroppedDown) {
				e.Cancel = true;
				return;
			}

			// コントロール周辺にマウスカーソルがあるときにはキャンセルする。
			if (WinUtil.IsOrAncestor(Handle, ptr_captured)) e.Cancel = true;
        }

        /// <summary>
        /// The base handler runs first; the Wheel event is only raised afterwards, and not at all
        /// while a ComboBox is the active control, so scrolling its list does not also reach the
        /// subscribers.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            var ctrl = this.ActiveControl;

            // ComboBoxの場合は出力したくない。
            if (ctrl is ComboBox)
                return;

            // whell を全ボタンのうち一つでもできるようにする
            if (Wheel != null)
                Wheel(this, e);
        }

        /// <summary>
        /// Places every child control by hand and then sets the panel's own height. A zero width or
        /// height returns early, before any bounds are computed.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (this.Width == 0 || this.Height == 0) return;

            // All margins derive from the address box's preferred height, so a font change in
            // UpdateFonts also changes button and gap sizes here.
            PanelMargin m = new PanelMargin(comboBoxAddress.PreferredSize.Height);

            // menu buttons

            int menu_height, new_width, new_height, x, y;

            menu_height = menuStrip.PreferredSize.Height;
            new_width = this.Size.Width;

            // The panel height is the menu strip height plus one row of buttons and its margins;
            // the width stays as the parent gives it.
            new_height = menu_height + m.menu_bottom + m.btn_h + m.bottom;

            x = m.side;
            y = menu_height + m.menu_bottom;
            // The row starts below the menu strip: back button first, then forward separated by
            // the button gap.
            buttonBack.Bounds = new Rectangle(x, y, m.btn_w, m.btn_h);

            x += m.btn_w + m.btn;
            buttonForward.Bounds = new Rectangle(x, y, m.btn_w, m.btn_h);

			// combobox

			x += m.btn_w + m.ctrl;

			// The split container takes whatever width remains after both side margins, three
			// button widths, one button gap and two control gaps. With, say, width 600, side 4,
			// button 24, button gap 2 and control gap 4: 600 - 8 - 72 - 2 - 8 = 510.
			int combo_w = new_width - m.side * 2 - m.btn_w * 3 - m.btn - m.ctrl * 2;
			// The address and search boxes are centered vertically within the button row by half
			// the height difference.
			splitContainer.Bounds = new Rectangle(x, y + (m.btn_h - m.ctrl_h) / 2, combo_w, m.ctrl_h);

			// menu button

			x += combo_w + m.ctrl;
			buttonMenu.Bounds = new Rectangle(x, y, m.btn_w, m.btn_h);

            // resize .. last of all

            this.Size = new Size(new_width, new_height);

            // Run after the panel size is final so the stored search width is applied against the
            // real container width.
            RestoreSplitterDistance();
        }

        /// <summary>
        /// The open mode value doubles as the index of the radio item to check, so the menu order
        /// must follow the enum order.
        /// </summary>
        void view_OpenModeChanged(object sender, EventArgs e)
        {
            MenuUtil.MenuItems_Check(OpenModeMenuItems, (int)view.OpenMode);
        }

        void view_RateChanged(object sender, EventArgs e)
        {
            NamedRates.MenuItems_Check(RateMenuItems, view.Rate);
        }

        void view_FrameRatioTypeChanged(object sender, EventArgs e)
        {
            MenuUtil.MenuItems_Check(RatioMenuItems, (int)view.FrameRatioType);
        }

        void view_RowsChanged(object sender, EventArgs e)
        {
            // Rows starts at 1 while item indexes start at 0, so one row checks item 0 and three
            // rows check item 2.
            MenuUtil.MenuItems_Check(RowMenuItems, view.Rows - 1);
        }

        void view_SortTypeChanged(object sender, EventArgs e)
        {
            // Sort items are matched by their integer tag rather than by position in the array.
            SortMenuItems.MenuItems_CheckTagEx<int>((int)view.SortType);
        }

        /// <summary>
        /// Writes the view's search text back into the box. That makes the next timer tick in
        /// UpdateSearchText find no difference and skip a second update; the text turns the error
        /// color while SearchErr is set.
        /// </summary>
        void view_SearchSettingChanged(object sender, EventArgs e)
        {
            comboBoxSearch.Text = view.SearchSetting.Text;

            if (view.SearchErr != null)
                comboBoxSearch.ForeColor = Color.FromArgb(Default.ErrorForeColor);
            else
                comboBoxSearch.ForeColor = Color.Black;
        }


        public void view_LoopChanged(object sender, EventArgs e)
        {
            LoopToolStripMenuItem.Checked = view.Loop;
        }

        public void view_AutoSkipChanged(object sender, EventArgs e)
        {
            AutoSkipToolStripMenuItem.Checked = view.AutoSkip;
        }

        public void view_PageEffectChanged(object sender, EventArgs e)
        {
            MenuUtil.MenuItems_Check(PageEffectMenuItems, (int)view.PageEffect);
        }

        /// <summary>
        /// Turns the effect flags from settings into check marks; nothing is written back to
        /// settings here.
        /// </summary>
        private void EffectChanged(object sender, EventArgs e)
        {
            var t = Settings.Get.EffectType;

            // Unsharp wins when both filter flags are set: Unsharp gives 1, Mosaic alone gives 2,
            // neither gives 0 for the none entry.
            int n = 0;

            if ((t & EffectType.Unsharp) != 0)
                n = 1;
            else if ((t & EffectType.Mosaic) != 0)
                n = 2;

            MenuUtil.MenuItems_Check(FilterMenuItems, n);

            // These items are plain check items, each following its own flag regardless of the
            // others.
            CcLevelToolStripMenuItem.Checked = !((t & EffectType.Level) == 0);
            CcMonoToolStripMenuItem.Checked = !((t & EffectType.Mono) == 0);
            CcInvertToolStripMenuItem.Checked = !((t & EffectType.InvertColor) == 0);

            n = 0;

            // Both invert flags map to the combined entry 3 and one flag maps to 1 or 2. For
            // example InvertX with InvertY gives 3, the item SetMain tied to Cmd.InvertXY.
            if ((t & EffectType.InvertX) != 0 && (t & EffectType.InvertY) != 0)
                n = 3;
            else if ((t & EffectType.InvertX) != 0)
                n = 1;
            else if ((t & EffectType.InvertY) != 0)
                n = 2;

            MenuUtil.MenuItems_Check(InvertMenuItems, n);

            SpotlightToolStripMenuItem.Checked = !((t & EffectType.Spotlight) == 0);
            ColorBalanceToolStripMenuItem.Checked = !((t & EffectType.ColorBalance) == 0);
        }

        /// <summary>
        /// The period is compared with each item's tag, so a value with no matching item leaves no
        /// item checked.
        /// </summary>
        private void SlideShowPeriodChanged(object sender, EventArgs e)
        {
            int n = Settings.Get.SlideShowPeriod;

            SlideShowPeriodMenuItems.MenuItems_CheckTag<int>(n);
        }

        private void PageActionPeriodChanged(object sender, EventArgs e)
        {
            int n = Settings.Get.PageActionPeriod;

            PageActionPeriodMenuItems.MenuItems_CheckTag<int>(n);
        }

        /// <summary>
        /// Runs on every product state change and lets PageEffectUtil decide which page effect
        /// items are enabled.
        /// </summary>
        public void ProductManager_Changed(object sender, EventArgs e)
        {
            PageEffectUtil.EnableMenu(PageEffectMenuItems);
        }

        /// <summary>
        /// Re-evaluated on every history change so the buttons match what the back and forward
        /// commands can do now.
        /// </summary>
        public void NaviHistory_Changed(object sender, EventArgs e)
        {
            buttonBack.Enabled = BackCommand.CanS();
            buttonForward.Enabled = ForwardCommand.CanS();
        }

        /// <summary>
        /// Rebuilds the whole list from OpenHistory each time the dropdown opens, so duplicates or
        /// removed entries are never kept across openings.
        /// </summary>
        protected void RefreshAddressHistory()
        {
            comboBoxAddress.Items.Clear();

            foreach (var item in OpenHistory.Get.Items)
                comboBoxAddress.Items.Add(item.Path);
        }

        protected void RefreshSearchHistory()
        {
            comboBoxSearch.Items.Clear();

            foreach (var item in SearchHistory.Get.Items)
                comboBoxSearch.Items.Add(item.Text);
        }

        /// <summary>
        /// Created and started in PanelMenu_Load; ticks every 100 ms for the rest of the panel's
        /// life.
        /// </summary>
        Timer timer;

        /// <summary>
        /// Runs on every tick. The search setting is only replaced when the box text differs from
        /// it, so unchanged text costs one string comparison.
        /// </summary>
        protected void UpdateSearchText()
        {
            if (view == null) return;

            string str = comboBoxSearch.Text;

            if (view.SearchSetting.Text == str) return;

            // The setting is read, its text changed, and the whole setting assigned back, so the
            // view's setter runs and can set SearchErr, which the next lines read.
            var ss = view.SearchSetting;
            ss.Text = str;
            view.SearchSetting = ss;

            if (view.SearchErr != null)
            {
                toolTip.SetToolTip(comboBoxSearch, view.SearchErr.Message);
                comboBoxSearch.ForeColor = Color.FromArgb(Default.ErrorForeColor);
            }
            else
            {
                // With no error, the tooltip shows the default hint for empty text or the text
                // itself otherwise.
                if (string.IsNullOrEmpty(str))
                    toolTip.SetToolTip(comboBoxSearch, Properties.Resources.StringTipSearch);
                else
                    toolTip.SetToolTip(comboBoxSearch, str);

                comboBoxSearch.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Calls to this method exist in the build only when ACTIVATED_LOG is defined; CbPuts
        /// likewise depends on CB_LOG.
        /// </summary>
        [Conditional("ACTIVATED_LOG")]
        void ActivateLog(string str)
        {
			Log.Puts(str);
        }

        [Conditional("CB_LOG")]
        void CbPuts(ComboBox cb)
        {
            Log.Puts(DebugUtil.CallStackLine(4));
            Log.Puts("SelectedIndex: " + cb.SelectedIndex);
            Log.Puts("SelectedText: " + cb.SelectedText);
            Log.Puts("Text: " + cb.Text);
            Log.Puts("Items[SelectedIndex]: " + cb.Items[cb.SelectedIndex]);
        }

        /// <summary>
        /// フルスクリーン中はコントロールも隠す。
        /// </summary>
        void main_IsFullscreenChanged(object sender, EventArgs e)
        {
            // Sender is assumed to be the FullscreenManager raising the event. Minimize, restore
            // and close become available only in fullscreen, while pin stays as it is.
            var fm = sender as FullscreenManager;
            FullscreenToolStripMenuItem.Checked = fm.IsFullscreen;
            this.CloseToolStripMenuItem.Available = fm.IsFullscreen;
            this.RestoreToolStripMenuItem.Available = fm.IsFullscreen;
            this.MinimizeToolStripMenuItem.Available = fm.IsFullscreen;
		}

		/// <summary>
		/// These four handlers copy one setting each into a check mark and are subscribed in
		/// SetMain.
		/// </summary>
		private void settings_OpenNextFlagsChanged(object sender, EventArgs e)
		{
			SkipEmptyFolderToolStripMenuItem.Checked = Settings.Get.OpenNextFlags.HasFlag(OpenNextFlags.SkipEmptyFolder);
		}

		private void settings_TopMostChanged(object sender, EventArgs e)
		{
			TopMostToolStripMenuItem.Checked = Settings.Get.TopMost;
		}

		private void settings_ShowInfoChanged(object sender, EventArgs e)
		{
			ShowInfoToolStripMenuItem.Checked = Settings.Get.ShowInfo;
		}

		private void settings_ShowScrollBarChanged(object sender, EventArgs e)
		{
			ShowScrollBarToolStripMenuItem.Checked = Settings.Get.ShowScrollBar;
		}

        /// <summary>
        /// Syncs both history lists when the control loads and only then starts the search timer,
        /// so no search update runs before Load.
        /// </summary>
        private void PanelMenu_Load(object sender, EventArgs e)
        {
            // コンボボックスの履歴を、実際の履歴変数と同期する。
            RefreshAddressHistory();
            RefreshSearchHistory();

            // 入力を遅延させるために手動でタイマーを用意する。
            this.timer = new Timer();
            timer.Tick += new EventHandler(OnTimer);
            // Text entered in the search box reaches the view at most about 100 ms later, on the
            // next tick.
            timer.Interval = 100;
            timer.Start();
        }

        /// <summary>
        /// Enter in the address box raises Navigate unchanged, with the KeyEventArgs as event data.
        /// </summary>
        private void comboBoxAddress_EnterKey(object sender, KeyEventArgs e)
        {
            if (Navigate != null)
                Navigate(sender, e);
        }

        /// <summary>
        /// Read by AutoHide_ForceShow to keep the bar shown while a menu is open.
        /// </summary>
        private void menuStrip_MenuActivate(object sender, EventArgs e)
        {
            activated = true;
        }

        private void menuStrip_MenuDeactivate(object sender, EventArgs e)
        {
            // The stopwatch gives AutoHide_ForceShow a 100 ms grace period after the menu closes,
            // before activated is read as false.
            watchDiactivate = Stopwatch.StartNew();

            activated = false;
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // キー入力から0.1秒後に検索する。
            UpdateSearchText();
        }

        /// <summary>
        /// Attached in the constructor to every top-level item, including the window buttons.
        /// </summary>
        private void TopMenu_DropDownClosed(object sender, EventArgs e)
        {
            // 親フォームにキーボードアクティブを戻す
            menuStrip.SetKeyboardActive(false);
        }


        /// <summary>
        /// Before SetMain there is no form to ask, so items keep their current state.
        /// </summary>
        private void File_DropDownOpening(object sender, EventArgs e)
        {
            if (main == null) return;

            OpenParentToolStripMenuItem.Enabled = OpenParentCommand.CanS();
            // Enabled state is computed only as the menu opens. The matching Closed handler sets
            // it back to true so the value from the last opening does not linger while the menu is
            // closed.
            DeleteToolStripMenuItem.Enabled = main.CanEditSideOrView(EditableUtil.CanDelete);
            DeleteFolderToolStripMenuItem.Enabled = Commands.DeleteFolder.Can();
        }

        /// <summary>
        /// Only Delete is reset here; OpenParent and DeleteFolder keep the state set at opening.
        /// </summary>
        private void File_DropDownClosed(object sender, EventArgs e)
        {
            DeleteToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// With no main form every edit item is disabled; otherwise each asks the form whether the
        /// side panel or the view allows the action.
        /// </summary>
        private void Edit_DropDownOpening(object sender, EventArgs e)
        {
            bool m = main != null;

            CutToolStripMenuItem.Enabled = m && main.CanEditSideOrView(EditableUtil.CanCut);
            CopyToolStripMenuItem.Enabled = m && main.CanEditSideOrView(EditableUtil.CanCopy);
            PasteToolStripMenuItem.Enabled = m && main.CanEditSideOrView(EditableUtil.CanPaste);
            PasteLinkToolStripMenuItem.Enabled = m && main.CanEditSideOrView(EditableUtil.CanPasteLink);
            SelectAllToolStripMenuItem.Enabled = m && main.CanSelectAll();
            DeselectAllToolStripMenuItem.Enabled = m && main.CanDeselectAll();
        }

        private void Edit_DropDownClosed(object sender, EventArgs e)
        {
            CutToolStripMenuItem.Enabled = true;
            CopyToolStripMenuItem.Enabled = true;
            PasteToolStripMenuItem.Enabled = true;
            PasteLinkToolStripMenuItem.Enabled = true;
            SelectAllToolStripMenuItem.Enabled = true;
            DeselectAllToolStripMenuItem.Enabled = true;
        }


        private void View_DropDownOpening(object sender, EventArgs e)
        {
            bool m = main != null;

            RateTypeFitToolStripMenuItem.Enabled = m && main.CanRateTypeFit();
            RateTypeFullToolStripMenuItem.Enabled = m && main.CanRateTypeFull();
            // A rate of 1 stands for original size, so that item is enabled when the form allows
            // setting that rate.
            OriginalSizeToolStripMenuItem.Enabled = m && main.CanSetRate(1);
            RatioToolStripMenuItem.Enabled = m && main.CanRatio();
        }

        private void View_DropDownClosed(object sender, EventArgs e)
        {
            RateTypeFitToolStripMenuItem.Enabled = true;
            RateTypeFullToolStripMenuItem.Enabled = true;
            OriginalSizeToolStripMenuItem.Enabled = true;
            RatioToolStripMenuItem.Enabled = true;
        }


        private void Favorite_DropDownOpening(object sender, EventArgs e)
        {
            bool m = main != null;

            AddFavoriteToolStripMenuItem.Enabled = m && main.CanAddFavorite();
            AddFavoriteFolderToolStripMenuItem.Enabled = m && main.CanAddFavoriteFolder();
            // The link target item depends only on the command, not on the main form, so it is
            // checked even before SetMain.
            OpenLinkTargetFolderToolStripMenuItem.Enabled = OpenLinkTargetFolderCommand.CanS();
        }

        private void Favorite_DropDownClosed(object sender, EventArgs e)
        {
            AddFavoriteToolStripMenuItem.Enabled = true;
            AddFavoriteFolderToolStripMenuItem.Enabled = true;
            OpenLinkTargetFolderToolStripMenuItem.Enabled = true;
        }


        private void Page_DropDownOpening(object sender, EventArgs e)
        {
            bool m = main != null;

            PageDownToolStripMenuItem.Enabled = m && main.CanPageDown();
            PageUpToolStripMenuItem.Enabled = m && main.CanPageUp();
            ScrollDownToolStripMenuItem.Enabled = m && main.CanScrollDown();
            ScrollUpToolStripMenuItem.Enabled = m && main.CanScrollUp();
            FrameDownToolStripMenuItem.Enabled = m && main.CanFrameDown();
            FrameUpToolStripMenuItem.Enabled = m && main.CanFrameUp();
            ZoomInToolStripMenuItem.Enabled = m && main.CanZoomIn();
            ZoomOutToolStripMenuItem.Enabled = m && main.CanZoomOut();
        }

        private void Page_DropDownClosed(object sender, EventArgs e)
        {
            PageDownToolStripMenuItem.Enabled = true;
            PageUpToolStripMenuItem.Enabled = true;
            ScrollDownToolStripMenuItem.Enabled = true;
            ScrollUpToolStripMenuItem.Enabled = true;
            FrameDownToolStripMenuItem.Enabled = true;
            FrameUpToolStripMenuItem.Enabled = true;
            ZoomInToolStripMenuItem.Enabled = true;
            ZoomOutToolStripMenuItem.Enabled = true;
        }


        private void SlideShow_DropDownOpening(object sender, EventArgs e)
        {
            bool m = main != null;

            PlayToolStripMenuItem.Enabled = m && main.CanPlay();
            StopToolStripMenuItem.Enabled = m && main.CanStop();
        }

        private void SlideShow_DropDownClosed(object sender, EventArgs e)
        {
            PlayToolStripMenuItem.Enabled = true;
            StopToolStripMenuItem.Enabled = true;
        }


        /// <summary>
        /// Reloads the open history as the list drops down so the newest entries appear.
        /// </summary>
        private void comboBoxAddress_DropDown(object sender, EventArgs e)
        {
            RefreshAddressHistory();
        }

        /// <summary>
        /// Copies the chosen entry into Text before raising Navigate, so handlers that read Address
        /// see the selected path rather than the text typed before.
        /// </summary>
        private void comboBoxAddress_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            // A SelectedIndex of -1 would throw here; the handler relies on this event only firing
            // with an item chosen.
            cb.Text = cb.Items[cb.SelectedIndex].ToString();

            if (Navigate != null)
                Navigate(sender, e);
        }

        /// <summary>
        /// Enter records the text in the search history; the search itself runs through the timer,
        /// not here.
        /// </summary>
        private void comboBoxSearch_EnterKey(object sender, KeyEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            SearchHistory.Get.Push(cb.Text);
        }

        private void comboBoxSearch_DropDown(object sender, EventArgs e)
        {
            RefreshSearchHistory();
        }

        /// <summary>
        /// Leaving the box also records the text, so searches confirmed without Enter still reach
        /// the history.
        /// </summary>
        private void comboBoxSearch_LostFocus(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            SearchHistory.Get.Push(cb.Text);
        }

		/// <summary>
		/// Closes the search context menu when the panel is hidden so it does not stay open over
		/// the view.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (this.Visible == false && this.contextMenuStripSearch != null)
			{
				contextMenuStripSearch.Close();
			}
		}

        /// <summary>
        /// Returning false lets the key go on to normal processing in the focused control instead
        /// of being taken as a command key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Cursor keys are never treated as command keys here.
            if (keyData.IsCursorKey()) return false;

            // Keys for which IsButtonKey holds are left alone only while one of the three buttons
            // has focus.
            if (keyData.IsButtonKey() && this.all_btns.ContainsFocus()) return false;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The file name filter items are rebuilt on every click, so the context menu always shows
        /// the current filter setting list.
        /// </summary>
        private void buttonMenu_Click(object sender, EventArgs e)
        {
            FnameFilterItems = FnameFilterSetting.Get.CreateMenuItems();

            // Old filter items are removed first so repeated clicks do not stack duplicates.
            FnameFilterSetting.RemoveMenuItems(contextMenuStripSearch.Items);

            // 最初の区切り線より後に追加する。
            MenuUtil.InsertMenuItems(contextMenuStripSearch, null, FnameFilterItems);
            // The new items get their click handler after insertion, each time they are created.
            FnameFilterItems.MenuItems_Click(FnameFilterCommand.ClickS);

            Rectangle rct = buttonMenu.Bounds;
            // The anchor is the button's bottom-right corner in panel coordinates; BelowLeft opens
            // the menu downward with its right edge there, under the button.
            Point p = new Point(rct.Right, rct.Bottom);

            // The check mark is copied from settings just before showing, since the click handler
            // only toggles the setting.
            MaintainSearchSettingToolStripMenuItem.Checked = Settings.Get.MaintainSearchSetting;

            contextMenuStripSearch.Show(this, p, ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Flips the stored setting; the check mark is refreshed the next time the menu button
        /// opens the menu.
        /// </summary>
        private void MaintainSearchSetting_Click(object sender, EventArgs e)
        {
            Settings.Get.MaintainSearchSetting = !Settings.Get.MaintainSearchSetting;
        }

        /// <summary>
        /// Disposes the component container, which owns the tooltip and the search context menu
        /// created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all designer controls and menu items, applies localized text and layout from the
        /// resource file, and attaches the dropdown opening and closing, menu activation, load and
        /// click handlers used above. The constructor relies on it running before the address and
        /// search panels are replaced by ComboBoxEx instances.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PanelMenu));
            this.panelAddress = new System.Windows.Forms.Panel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenPrevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SkipEmptyFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenParentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.SelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowScrollBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.RateTypeFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RateTypeFullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OriginalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorMode = new System.Windows.Forms.ToolStripSeparator();
            this.OpenModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RatioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DesignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TopMostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FullscreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ReloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EffectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ColorBalanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CcLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CcMonoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CcInvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.SpotlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScrollDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScrollUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FrameDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FrameUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.AddFavoriteFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenLinkTargetFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ExplorerFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SlideShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.LoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoSkipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.SlideShowPeriodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageActionPeriodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AppAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RegistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenHomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenUsageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonMenu = new System.Windows.Forms.Button();
            this.contextMenuStripSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MaintainSearchSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip.SuspendLayout();
			this.contextMenuStripSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAddress
            // 
            resources.ApplyResources(this.panelAddress, "panelAddress");
            this.panelAddress.Name = "panelAddress";
            // 
            // panelSearch
            // 
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenNextToolStripMenuItem,
            this.OpenPrevToolStripMenuItem,
            this.SkipEmptyFolderToolStripMenuItem,
			this.toolStripSeparator18,
			this.OpenParentToolStripMenuItem,
            this.OpenToolStripMenuItem,
            this.toolStripSeparator12,
            this.DeleteToolStripMenuItem,
			this.DeleteFolderToolStripMenuItem,
			this.toolStripSeparator1,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            resources.ApplyResources(this.FileToolStripMenuItem, "FileToolStripMenuItem");
            this.FileToolStripMenuItem.DropDownClosed += new System.EventHandler(this.File_DropDownClosed);
            this.FileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.File_DropDownOpening);
            // 
            // OpenNextToolStripMenuItem
            // 
            this.OpenNextToolStripMenuItem.Name = "OpenNextToolStripMenuItem";
            resources.ApplyResources(this.OpenNextToolStripMenuItem, "OpenNextToolStripMenuItem");
            // 
            // OpenPrevToolStripMenuItem
            // 
            this.OpenPrevToolStripMenuItem.Name = "OpenPrevToolStripMenuItem";
            resources.ApplyResources(this.OpenPrevToolStripMenuItem, "OpenPrevToolStripMenuItem");
            // 
            // SkipEmptyFolderToolStripMenuItem
            // 
            this.SkipEmptyFolderToolStripMenuItem.Name = "SkipEmptyFolderToolStripMenuItem";
            resources.ApplyResources(this.SkipEmptyFolderToolStripMenuItem, "SkipEmptyFolderToolStripMenuItem");
            // 
            // OpenParentToolStripMenuItem
            // 
            this.OpenParentToolStripMenuItem.Name = "OpenParentToolStripMenuItem";
            resources.ApplyResources(this.OpenParentToolStripMenuItem, "OpenParentToolStripMenuItem");
            // 
            // OpenToolStripMenuItem
            // 
            this.OpenToolStripMenuItem.Name = "OpenToolStripMenuItem";
            resources.ApplyResources(this.OpenToolStripMenuItem, "OpenToolStripMenuItem");
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            // 
            // DeleteFolderToolStripMenuItem
            // 
            this.DeleteFolderToolStripMenuItem.Name = "DeleteFolderToolStripMenuItem";
            resources.ApplyResources(this.DeleteFolderToolStripMenuItem, "DeleteFolderToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            resources.ApplyResources(this.ExitToolStripMenuItem, "ExitToolStripMenuItem");
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.ViewToolStripMenuItem,
            this.EffectToolStripMenuItem,
            this.SortToolStripMenuItem,
            this.PageToolStripMenuItem,
            this.BookmarkToolStripMenuItem,
            this.FavoriteToolStripMenuItem,
            this.SlideShowToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.MenuActivate += new System.EventHandler(this.menuStrip_MenuActivate);
            this.menuStrip.MenuDeactivate += new System.EventHandler(this.menuStrip_MenuDeactivate);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CutToolStripMenuItem,
            this.CopyToolStripMenuItem,
            this.PasteToolStripMenuItem,
            this.PasteLinkToolStripMenuItem,
            this.toolStripSeparator11,
            this.SelectAllToolStripMenuItem,
            this.DeselectAllToolStripMenuItem});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            resources.ApplyResources(this.EditToolStripMenuItem, "EditToolStripMenuItem");
            this.EditToolStripMenuItem.DropDownClosed += new System.EventHandler(this.Edit_DropDownClosed);
            this.EditToolStripMenuItem.DropDownOpening += new System.EventHandler(this.Edit_DropDownOpening);
            // 
            // CutToolStripMenuItem
            // 
            this.CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            resources.ApplyResources(this.CutToolStripMenuItem, "CutToolStripMenuItem");
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            // 
            // PasteToolStripMenuItem
            // 
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            resources.ApplyResources(this.PasteToolStripMenuItem, "PasteToolStripMenuItem");
            // 
            // PasteLinkToolStripMenuItem
            // 
            this.PasteLinkToolStripMenuItem.Name = "PasteLinkToolStripMenuItem";
            resources.ApplyResources(this.PasteLinkToolStripMenuItem, "PasteLinkToolStripMenuItem");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // SelectAllToolStripMenuItem
            // 
            this.SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            resources.ApplyResources(this.SelectAllToolStripMenuItem, "SelectAllToolStripMenuItem");
            // 
            // DeselectAllToolStripMenuItem
            // 
            this.DeselectAllToolStripMenuItem.Name = "DeselectAllToolStripMenuItem";
            resources.ApplyResources(this.DeselectAllToolStripMenuItem, "DeselectAllToolStripMenuItem");
            // 
            // ViewToolStripMenuItem
            // 
            this.ViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowInfoToolStripMenuItem,
            this.ShowScrollBarToolStripMenuItem,
            this.toolStripSeparator15,
            this.RateTypeFitToolStripMenuItem,
            this.RateTypeFullToolStripMenuItem,
            this.OriginalSizeToolStripMenuItem,
            this.RateToolStripMenuItem,
            this.toolStripSeparatorMode,
            this.OpenModeToolStripMenuItem,
            this.RatioToolStripMenuItem,
            this.RowToolStripMenuItem,
            this.toolStripSeparator3,
            this.SettingToolStripMenuItem,
            this.DesignToolStripMenuItem,
            this.toolStripSeparator2,
            this.TopMostToolStripMenuItem,
            this.FullscreenToolStripMenuItem,
            this.toolStripSeparator4,
            this.ReloadToolStripMenuItem});
            this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
            resources.ApplyResources(this.ViewToolStripMenuItem, "ViewToolStripMenuItem");
            this.ViewToolStripMenuItem.DropDownClosed += new System.EventHandler(this.View_DropDownClosed);
            this.ViewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.View_DropDownOpening);
            // 
            // ShowInfoToolStripMenuItem
            // 
            this.ShowInfoToolStripMenuItem.Name = "ShowInfoToolStripMenuItem";
            resources.ApplyResources(this.ShowInfoToolStripMenuItem, "ShowInfoToolStripMenuItem");
            // 
            // ShowScrollBarToolStripMenuItem
            // 
            this.ShowScrollBarToolStripMenuItem.Name = "ShowScrollBarToolStripMenuItem";
            resources.ApplyResources(this.ShowScrollBarToolStripMenuItem, "ShowScrollBarToolStripMenuItem");
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // RateTypeFitToolStripMenuItem
            // 
            this.RateTypeFitToolStripMenuItem.Name = "RateTypeFitToolStripMenuItem";
            resources.ApplyResources(this.RateTypeFitToolStripMenuItem, "RateTypeFitToolStripMenuItem");
            // 
            // RateTypeFullToolStripMenuItem
            // 
            this.RateTypeFullToolStripMenuItem.Name = "RateTypeFullToolStripMenuItem";
            resources.ApplyResources(this.RateTypeFullToolStripMenuItem, "RateTypeFullToolStripMenuItem");
            // 
            // OriginalSizeToolStripMenuItem
            // 
            this.OriginalSizeToolStripMenuItem.Name = "OriginalSizeToolStripMenuItem";
            resources.ApplyResources(this.OriginalSizeToolStripMenuItem, "OriginalSizeToolStripMenuItem");
            // 
            // RateToolStripMenuItem
            // 
            this.RateToolStripMenuItem.Name = "RateToolStripMenuItem";
            resources.ApplyResources(this.RateToolStripMenuItem, "RateToolStripMenuItem");
            // 
            // toolStripSeparatorMode
            // 
            this.toolStripSeparatorMode.Name = "toolStripSeparatorMode";
            resources.ApplyResources(this.toolStripSeparatorMode, "toolStripSeparatorMode");
            // 
            // OpenModeToolStripMenuItem
            // 
            this.OpenModeToolStripMenuItem.Name = "OpenModeToolStripMenuItem";
            resources.ApplyResources(this.OpenModeToolStripMenuItem, "OpenModeToolStripMenuItem");
            // 
            // RatioToolStripMenuItem
            // 
            this.RatioToolStripMenuItem.Name = "RatioToolStripMenuItem";
            resources.ApplyResources(this.RatioToolStripMenuItem, "RatioToolStripMenuItem");
            // 
            // RowToolStripMenuItem
            // 
            this.RowToolStripMenuItem.Name = "RowToolStripMenuItem";
            resources.ApplyResources(this.RowToolStripMenuItem, "RowToolStripMenuItem");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // SettingToolStripMenuItem
            // 
            this.SettingToolStripMenuItem.Name = "SettingToolStripMenuItem";
            resources.ApplyResources(this.SettingToolStripMenuItem, "SettingToolStripMenuItem");
            // 
            // DesignToolStripMenuItem
            // 
            this.DesignToolStripMenuItem.Name = "DesignToolStripMenuItem";
            resources.ApplyResources(this.DesignToolStripMenuItem, "DesignToolStripMenuItem");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // TopMostToolStripMenuItem
            // 
            this.TopMostToolStripMenuItem.Name = "TopMostToolStripMenuItem";
            resources.ApplyResources(this.TopMostToolStripMenuItem, "TopMostToolStripMenuItem");
            // 
            // FullscreenToolStripMenuItem
            // 
            this.FullscreenToolStripMenuItem.Name = "FullscreenToolStripMenuItem";
            resources.ApplyResources(this.FullscreenToolStripMenuItem, "FullscreenToolStripMenuItem");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // ReloadToolStripMenuItem
            // 
            this.ReloadToolStripMenuItem.Name = "ReloadToolStripMenuItem";
            resources.ApplyResources(this.ReloadToolStripMenuItem, "ReloadToolStripMenuItem");
            // 
            // EffectToolStripMenuItem
            // 
            this.EffectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FilterToolStripMenuItem,
            this.ColorBalanceToolStripMenuItem,
            this.CcLevelToolStripMenuItem,
            this.CcMonoToolStripMenuItem,
            this.CcInvertToolStripMenuItem,
            this.InvertToolStripMenuItem,
            this.toolStripSeparator14,
            this.SpotlightToolStripMenuItem});
            this.EffectToolStripMenuItem.Name = "EffectToolStripMenuItem";
            resources.ApplyResources(this.EffectToolStripMenuItem, "EffectToolStripMenuItem");
            // 
            // FilterToolStripMenuItem
            // 
            this.FilterToolStripMenuItem.Name = "FilterToolStripMenuItem";
            resources.ApplyResources(this.FilterToolStripMenuItem, "FilterToolStripMenuItem");
            // 
            // ColorBalanceToolStripMenuItem
            // 
            this.ColorBalanceToolStripMenuItem.Name = "ColorBalanceToolStripMenuItem";
            resources.ApplyResources(this.ColorBalanceToolStripMenuItem, "ColorBalanceToolStripMenuItem");
            // 
            // CcLevelToolStripMenuItem
            // 
            this.CcLevelToolStripMenuItem.Name = "CcLevelToolStripMenuItem";
            resources.ApplyResources(this.CcLevelToolStripMenuItem, "CcLevelToolStripMenuItem");
            // 
            // CcMonoToolStripMenuItem
            // 
            this.CcMonoToolStripMenuItem.Name = "CcMonoToolStripMenuItem";
            resources.ApplyResources(this.CcMonoToolStripMenuItem, "CcMonoToolStripMenuItem");
            // 
            // CcInvertToolStripMenuItem
            // 
            this.CcInvertToolStripMenuItem.Name = "CcInvertToolStripMenuItem";
            resources.ApplyResources(this.CcInvertToolStripMenuItem, "CcInvertToolStripMenuItem");
            // 
            // InvertToolStripMenuItem
            // 
            this.InvertToolStripMenuItem.Name = "InvertToolStripMenuItem";
            resources.ApplyResources(this.InvertToolStripMenuItem, "InvertToolStripMenuItem");
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // SpotlightToolStripMenuItem
            // 
            this.SpotlightToolStripMenuItem.Name = "SpotlightToolStripMenuItem";
            resources.ApplyResources(this.SpotlightToolStripMenuItem, "SpotlightToolStripMenuItem");
            // 
            // SortToolStripMenuItem
            // 
            this.SortToolStripMenuItem.Name = "SortToolStripMenuItem";
            resources.ApplyResources(this.SortToolStripMenuItem, "SortToolStripMenuItem");
            // 
            // PageToolStripMenuItem
            // 
            this.PageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PageDownToolStripMenuItem,
            this.PageUpToolStripMenuItem,
            this.ScrollDownToolStripMenuItem,
            this.ScrollUpToolStripMenuItem,
            this.FrameDownToolStripMenuItem,
            this.FrameUpToolStripMenuItem,
            this.toolStripSeparator5,
            this.ZoomingToolStripMenuItem,
            this.toolStripSeparator6,
            this.ZoomInToolStripMenuItem,
            this.ZoomOutToolStripMenuItem});
            this.PageToolStripMenuItem.Name = "PageToolStripMenuItem";
            resources.ApplyResources(this.PageToolStripMenuItem, "PageToolStripMenuItem");
            this.PageToolStripMenuItem.DropDownClosed += new System.EventHandler(this.Page_DropDownClosed);
            this.PageToolStripMenuItem.DropDownOpening += new System.EventHandler(this.Page_DropDownOpening);
            // 
            // PageDownToolStripMenuItem
            // 
            this.PageDownToolStripMenuItem.Name = "PageDownToolStripMenuItem";
            resources.ApplyResources(this.PageDownToolStripMenuItem, "PageDownToolStripMenuItem");
            // 
            // PageUpToolStripMenuItem
            // 
            this.PageUpToolStripMenuItem.Name = "PageUpToolStripMenuItem";
            resources.ApplyResources(this.PageUpToolStripMenuItem, "PageUpToolStripMenuItem");
            // 
            // ScrollDownToolStripMenuItem
            // 
            this.ScrollDownToolStripMenuItem.Name = "ScrollDownToolStripMenuItem";
            resources.ApplyResources(this.ScrollDownToolStripMenuItem, "ScrollDownToolStripMenuItem");
            // 
            // ScrollUpToolStripMenuItem
            // 
            this.ScrollUpToolStripMenuItem.Name = "ScrollUpToolStripMenuItem";
            resources.ApplyResources(this.ScrollUpToolStripMenuItem, "ScrollUpToolStripMenuItem");
            // 
            // FrameDownToolStripMenuItem
            // 
            this.FrameDownToolStripMenuItem.Name = "FrameDownToolStripMenuItem";
            resources.ApplyResources(this.FrameDownToolStripMenuItem, "FrameDownToolStripMenuItem");
            // 
            // FrameUpToolStripMenuItem
            // 
            this.FrameUpToolStripMenuItem.Name = "FrameUpToolStripMenuItem";
            resources.ApplyResources(this.FrameUpToolStripMenuItem, "FrameUpToolStripMenuItem");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // ZoomingToolStripMenuItem
            // 
            this.ZoomingToolStripMenuItem.Name = "ZoomingToolStripMenuItem";
            resources.ApplyResources(this.ZoomingToolStripMenuItem, "ZoomingToolStripMenuItem");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // ZoomInToolStripMenuItem
            // 
            this.ZoomInToolStripMenuItem.Name = "ZoomInToolStripMenuItem";
            resources.ApplyResources(this.ZoomInToolStripMenuItem, "ZoomInToolStripMenuItem");
            // 
            // ZoomOutToolStripMenuItem
            // 
            this.ZoomOutToolStripMenuItem.Name = "ZoomOutToolStripMenuItem";
            resources.ApplyResources(this.ZoomOutToolStripMenuItem, "ZoomOutToolStripMenuItem");
            // 
            // BookmarkToolStripMenuItem
            // 
            this.BookmarkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExplorerBookmarkToolStripMenuItem});
            this.BookmarkToolStripMenuItem.Name = "BookmarkToolStripMenuItem";
            resources.ApplyResources(this.BookmarkToolStripMenuItem, "BookmarkToolStripMenuItem");
            // 
            // ExplorerBookmarkToolStripMenuItem
            // 
            this.ExplorerBookmarkToolStripMenuItem.Name = "ExplorerBookmarkToolStripMenuItem";
            resources.ApplyResources(this.ExplorerBookmarkToolStripMenuItem, "ExplorerBookmarkToolStripMenuItem");
            // 
            // FavoriteToolStripMenuItem
            // 
            this.FavoriteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddFavoriteToolStripMenuItem,
            this.toolStripSeparator13,
            this.AddFavoriteFolderToolStripMenuItem,
			this.OpenLinkTargetFolderToolStripMenuItem,
			this.toolStripSeparator7,
            this.ExplorerFavoriteToolStripMenuItem});
            this.FavoriteToolStripMenuItem.Name = "FavoriteToolStripMenuItem";
            resources.ApplyResources(this.FavoriteToolStripMenuItem, "FavoriteToolStripMenuItem");
            this.FavoriteToolStripMenuItem.DropDownClosed += new System.EventHandler(this.Favorite_DropDownClosed);
            this.FavoriteToolStripMenuItem.DropDownOpening += new System.EventHandler(this.Favorite_DropDownOpening);
            // 
            // AddFavoriteToolStripMenuItem
            // 
            this.AddFavoriteToolStripMenuItem.Name = "AddFavoriteToolStripMenuItem";
            resources.ApplyResources(this.AddFavoriteToolStripMenuItem, "AddFavoriteToolStripMenuItem");
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // AddFavoriteFolderToolStripMenuItem
            // 
            this.AddFavoriteFolderToolStripMenuItem.Name = "AddFavoriteFolderToolStripMenuItem";
            resources.ApplyResources(this.AddFavoriteFolderToolStripMenuItem, "AddFavoriteFolderToolStripMenuItem");
			// 
			// OpenLinkTargetFolderToolStripMenuItem
			// 
			this.OpenLinkTargetFolderToolStripMenuItem.Name = "OpenLinkTargetFolderToolStripMenuItem";
			resources.ApplyResources(this.OpenLinkTargetFolderToolStripMenuItem, "OpenLinkTargetFolderToolStripMenuItem");
			// 
			// toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // ExplorerFavoriteToolStripMenuItem
            // 
            this.ExplorerFavoriteToolStripMenuItem.Name = "ExplorerFavoriteToolStripMenuItem";
            resources.ApplyResources(this.ExplorerFavoriteToolStripMenuItem, "ExplorerFavoriteToolStripMenuItem");
            // 
            // SlideShowToolStripMenuItem
            // 
            this.SlideShowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PlayToolStripMenuItem,
            this.StopToolStripMenuItem,
            this.toolStripSeparator8,
            this.LoopToolStripMenuItem,
            this.AutoSkipToolStripMenuItem,
            this.toolStripSeparator9,
            this.SlideShowPeriodToolStripMenuItem,
            this.PageActionPeriodToolStripMenuItem,
            this.toolStripSeparator16});
            this.SlideShowToolStripMenuItem.Name = "SlideShowToolStripMenuItem";
            resources.ApplyResources(this.SlideShowToolStripMenuItem, "SlideShowToolStripMenuItem");
            this.SlideShowToolStripMenuItem.DropDownClosed += new System.EventHandler(this.SlideShow_DropDownClosed);
            this.SlideShowToolStripMenuItem.DropDownOpening += new System.EventHandler(this.SlideShow_DropDownOpening);
            // 
            // PlayToolStripMenuItem
            // 
            this.PlayToolStripMenuItem.Name = "PlayToolStripMenuItem";
            resources.ApplyResources(this.PlayToolStripMenuItem, "PlayToolStripMenuItem");
            // 
            // StopToolStripMenuItem
            // 
            this.StopToolStripMenuItem.Name = "StopToolStripMenuItem";
            resources.ApplyResources(this.StopToolStripMenuItem, "StopToolStripMenuItem");
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // LoopToolStripMenuItem
            // 
            this.LoopToolStripMenuItem.Name = "LoopToolStripMenuItem";
            resources.ApplyResources(this.LoopToolStripMenuItem, "LoopToolStripMenuItem");
            // 
            // AutoSkipToolStripMenuItem
            // 
            this.AutoSkipToolStripMenuItem.Name = "AutoSkipToolStripMenuItem";
            resources.ApplyResources(this.AutoSkipToolStripMenuItem, "AutoSkipToolStripMenuItem");
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // SlideShowPeriodToolStripMenuItem
            // 
            this.SlideShowPeriodToolStripMenuItem.Name = "SlideShowPeriodToolStripMenuItem";
            resources.ApplyResources(this.SlideShowPeriodToolStripMenuItem, "SlideShowPeriodToolStripMenuItem");
            // 
            // PageActionPeriodToolStripMenuItem
            // 
            this.PageActionPeriodToolStripMenuItem.Name = "PageActionPeriodToolStripMenuItem";
            resources.ApplyResources(this.PageActionPeriodToolStripMenuItem, "PageActionPeriodToolStripMenuItem");
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AppAboutToolStripMenuItem,
            this.RegistToolStripMenuItem,
            this.toolStripSeparator10,
            this.OpenHomepageToolStripMenuItem,
            this.OpenUsageToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            resources.ApplyResources(this.HelpToolStripMenuItem, "HelpToolStripMenuItem");
            // 
            // AppAboutToolStripMenuItem
            // 
            this.AppAboutToolStripMenuItem.Name = "AppAboutToolStripMenuItem";
            resources.ApplyResources(this.AppAboutToolStripMenuItem, "AppAboutToolStripMenuItem");
            // 
            // RegistToolStripMenuItem
            // 
            this.RegistToolStripMenuItem.Name = "RegistToolStripMenuItem";
            resources.ApplyResources(this.RegistToolStripMenuItem, "RegistToolStripMenuItem");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // OpenHomepageToolStripMenuItem
            // 
            this.OpenHomepageToolStripMenuItem.Name = "OpenHomepageToolStripMenuItem";
            resources.ApplyResources(this.OpenHomepageToolStripMenuItem, "OpenHomepageToolStripMenuItem");
            // 
            // OpenUsageToolStripMenuItem
            // 
            this.OpenUsageToolStripMenuItem.Name = "OpenUsageToolStripMenuItem";
            resources.ApplyResources(this.OpenUsageToolStripMenuItem, "OpenUsageToolStripMenuItem");
            // 
            // buttonBack
            // 
            this.buttonBack.Image = global::Pellera.Properties.Resources.BtnBack;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.toolTip.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // buttonForward
            // 
            this.buttonForward.Image = global::Pellera.Properties.Resources.BtnForward;
            resources.ApplyResources(this.buttonForward, "buttonForward");
            this.buttonForward.Name = "buttonForward";
            this.toolTip.SetToolTip(this.buttonForward, resources.GetString("buttonForward.ToolTip"));
            this.buttonForward.UseVisualStyleBackColor = true;
            // 
            // buttonMenu
            // 
            resources.ApplyResources(this.buttonMenu, "buttonMenu");
            this.buttonMenu.Image = global::Pellera.Properties.Resources.BtnMenu;
            this.buttonMenu.Name = "buttonMenu";
            this.toolTip.SetToolTip(this.buttonMenu, resources.GetString("buttonMenu.ToolTip"));
            this.buttonMenu.UseVisualStyleBackColor = true;
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
			// 
			// contextMenuStripSearch
			// 
			this.contextMenuStripSearch.Items.AddRange(new ToolStripItem[] {
			this.MaintainSearchSettingToolStripMenuItem,
            this.toolStripSeparator17});
			this.contextMenuStripSearch.Name = "contextMenuStripSearch";
			resources.ApplyResources(this.contextMenuStripSearch, "contextMenuStripSearch");
			//
			// MaintainSearchSettingToolStripMenuItem
			// 
			this.MaintainSearchSettingToolStripMenuItem.Name = "MaintainSearchSettingToolStripMenuItem";
			resources.ApplyResources(this.MaintainSearchSettingToolStripMenuItem, "MaintainSearchSettingToolStripMenuItem");
			this.MaintainSearchSettingToolStripMenuItem.Click += new System.EventHandler(this.MaintainSearchSetting_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
			//
			// splitContainer
			// 
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.FixedPanel = FixedPanel.Panel2;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.panelAddress);
			this.splitContainer.Panel2.Controls.Add(this.panelSearch);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
			//
			// PanelMenu
			//
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.buttonMenu);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.menuStrip);
            this.Name = "PanelMenu";
            this.Load += new System.EventHandler(this.PanelMenu_Load);
			this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
			this.contextMenuStripSearch.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Owns the tooltip and the search context menu; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenPrevToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem PageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PageDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PageUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScrollDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScrollUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FrameDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FrameUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ZoomingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ZoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ZoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FullscreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RegistToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorMode;
        private System.Windows.Forms.ToolStripMenuItem RatioToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ReloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AppAboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SlideShowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem LoopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AutoSkipToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem OpenHomepageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem OpenUsageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem SelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem CutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FavoriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AddFavoriteFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AddFavoriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenLinkTargetFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem ExplorerFavoriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OriginalSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RateTypeFullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RateTypeFitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem ShowInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem ShowScrollBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TopMostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenParentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DesignToolStripMenuItem;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem PageActionPeriodToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem BookmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExplorerBookmarkToolStripMenuItem;
        /// <summary>
        /// Placeholder in the split container's left panel, replaced in the constructor by the
        /// address ComboBoxEx.
        /// </summary>
        private System.Windows.Forms.Panel panelAddress;
        private System.Windows.Forms.ToolStripMenuItem SortToolStripMenuItem;
        /// <summary>
        /// Placeholder in the split container's right panel, replaced by the search ComboBoxEx.
        /// </summary>
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.ToolStripMenuItem EffectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CcLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CcMonoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CcInvertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InvertToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem SpotlightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ColorBalanceToolStripMenuItem;
        private System.Windows.Forms.Button buttonMenu;
        /// <summary>
        /// Shown by the menu button. It keeps its designer items and receives the rebuilt file name
        /// filter items on each opening.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSearch;
        private System.Windows.Forms.ToolStripMenuItem MaintainSearchSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem DeleteFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SlideShowPeriodToolStripMenuItem;
        /// <summary>
        /// Panel2 is fixed, so resizing the panel changes only the address box width while the
        /// search box keeps its width.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStripMenuItem SkipEmptyFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
    }
}
