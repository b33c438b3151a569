/*
 * Builds and drives the playback control strip: a seek track, a line of playback buttons, a
 * slide-show period combo box and a rows track, all laid out by hand in OnLayout. Button clicks
 * and wheel input are turned into public events that the owner handles, while changes to shared
 * settings flow back in through SettingsManager handlers that refresh the controls. The period
 * combo box writes the slide-show period both while typing and through a posted WM_APP message
 * that reads the selection after the drop-down has settled. SetMain must be called to connect the
 * rows display to the main view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

namespace Pellera {
	partial class PanelPlay : UserControl {
		public event EventHandler Play;
		public event EventHandler Next;
		public event EventHandler Prev;
		public event EventHandler PageUp;
		public event EventHandler PageDown;
		public event EventHandler OpenParent;
		public event EventHandler ShowInfo;
		public event EventHandler Fullscreen;
		public event EventHandler LoopChanged;
		public event EventHandler AutoSkipChanged;
		public event EventHandler PageEffectChanged;
		public event EventHandler RowsChanged;
		public event MouseEventHandler Wheel;

		protected ComboBoxEx comboBoxPeriod;
		protected Control[] all_btns;
		protected Control[] all_tracks;
		protected Control[] line_ctrls;
		protected Control[] wide_btns;
		protected ControlAligner alignerR;
		protected ControlAlignerCenter alignerC;
		protected float initialFontSize;
		private ViewMain view;
		private bool playing;
		private Track track;
		private Track trackRows;
		private ToolStripRadioButtonMenuItem[] PageEffectMenuItems;
		private ToolStripRadioButtonMenuItem[] PageActionPeriodMenuItems;
		private FileDropManager dropManager;
		private IContainer components;
		/// <summary>
		/// Starts at -1 so the first assignment of a real row count differs and raises RowsChanged.
		/// </summary>
		private int rows = -1;
		/// <summary>
		/// Starts at -1 so the first assignment of any other effect differs and raises
		/// PageEffectChanged, which checks the matching menu item.
		/// </summary>
		private PageEffect pageEffect = (PageEffect)(-1);

		public PanelPlay() {
			SuspendLayout();

			InitializeComponent();

			{
				// The combo box takes the place of the placeholder panel from the designer and
				// uses the shared tooltip.
				comboBoxPeriod = ComboBoxEx.ReplacePanel(panelPeriod, toolTip);
				comboBoxPeriod.Name = "comboBoxPeriod";
				comboBoxPeriod.DropDownHeight = 200;
				comboBoxPeriod.IntegralHeight = false;
				comboBoxPeriod.RightToLeft = RightToLeft.Yes;
				comboBoxPeriod.SelectionChangeCommitted += comboBoxPeriod_SelectionChangeCommitted;
				comboBoxPeriod.DropDownClosed += comboBoxPeriod_DropDownClosed;
			}
			{
				PageEffectMenuItems = PageEffectUtil.CreateMenu();
				MenuUtil.InsertMenuItems(contextMenuStrip, null, PageEffectMenuItems);
				Cmd.ConnectEffectMenus(PageEffectMenuItems);
				PageEffectChanged += PageEffectChanged_;
			}
			ProductManager.Get.Changed += new EventHandler(ProductManager_Changed);
			{
				PageActionPeriodMenuItems = UI.CreateActionPeriodMenuItems();
				this.PageActionPeriodToolStripMenuItem.DropDownItems.AddRange(PageActionPeriodMenuItems);
				MenuUtil.MenuItems_Click(PageActionPeriodMenuItems, SettingsManager.Get.PageActionPeriod_Click);
				SettingsManager.Get.PageActionPeriodChanged += this.PageActionPeriodChanged;
			}
			this.SkipEmptyFolderToolStripMenuItem.Click += SettingsManager.Get.SkipEmptyFolder_Click;
			{
				// The seek track copies position, size, anchor and tab order from the designer's
				// placeholder panel so it sits where that panel was drawn.
				this.track = new Track();
				this.track.Anchor = this.panelTrack.Anchor;
				this.track.Location = this.panelTrack.Location;
				this.track.Size = this.panelTrack.Size;
				this.track.TabStop = true;
				this.track.TabIndex = this.panelTrack.TabIndex;
				this.track.UpdateValue = false;
				this.track.TopLeftBitmap = Properties.Resources.TrackLeft;
				this.track.BottomRightBitmap = Properties.Resources.TrackRight;
				this.track.CenterBitmap = Properties.Resources.TrackCenter;
				this.track.ThumbBitmap = Properties.Resources.TrackThumb;
				this.track.ThumbActiveBitmap = Properties.Resources.TrackThumbActive;
				this.track.InkBitmap = Properties.Resources.TrackInk;
				this.Controls.Add(this.track);
			}
			{
				trackRows = new Track();
				trackRows.Anchor = panelRows.Anchor;
				trackRows.Location = panelRows.Location;
				trackRows.Size = panelRows.Size;
				trackRows.TabStop = true;
				trackRows.TabIndex = panelRows.TabIndex;
				trackRows.ShowInk = false;
				// Row counts are limited to 1 through 10 by this track.
				trackRows.Minimum = 1;
				trackRows.Maximum = 10;
				trackRows.Scroll += trackRows_Scroll;
				trackRows.TopLeftBitmap = Properties.Resources.TrackLeft;
				trackRows.BottomRightBitmap = Properties.Resources.TrackRight;
				trackRows.CenterBitmap = Properties.Resources.TrackCenter;
				trackRows.ThumbBitmap = Properties.Resources.TrackThumb;
				trackRows.ThumbActiveBitmap = Properties.Resources.TrackThumbActive;
				trackRows.InkBitmap = Properties.Resources.TrackInk;
				this.Controls.Add(trackRows);
			}
			// The named periods are added before TextChanged is hooked, so filling the list cannot
			// write the period setting.
			NamedPeriods.Get.AddRange(comboBoxPeriod);
			comboBoxPeriod.TextChanged += comboBoxPeriod_TextChanged;
			comboBoxPeriod.Leave += comboBoxPeriod_Leave;
			SettingsManager.Get.SlideShowPeriodChanged += SlideShowPeriodChanged;

			// Buttons that keep their own activation keys in ProcessCmdKey while they hold focus.
			all_btns = new Control[] {
				buttonOpenParent,
				checkBoxLoop,
				buttonPrev,
				buttonPlay,
				buttonNext,
				checkBoxAutoSkip,
				buttonMenu,
				buttonCustom,
				checkBoxShowInfo,
				checkBoxFullscreen,
				buttonPageUp,
				buttonPageDown,
			};
			// Controls placed on the single button line by OnLayout; the order only matters for
			// which branch sizes each one.
			line_ctrls = new Control[] {
				labelInfo,
				comboBoxPeriod,
				panelByou,
				buttonOpenParent,
				checkBoxLoop,
				buttonPrev,
				buttonPlay,
				buttonNext,
				checkBoxAutoSkip,
				buttonMenu,
				checkBoxShowInfo,
				checkBoxFullscreen,
				buttonCustom,
				buttonPageUp,
				buttonPageDown,
				trackRows,
			};
			all_tracks = new Control[] {
				track,
				trackRows,
			};
			// Buttons given wide_btn_w instead of btn_w in OnLayout.
			wide_btns = new Control[] {
				buttonOpenParent,
				buttonPlay,
				buttonPrev,
				buttonNext,
				buttonPageUp,
				buttonPageDown,
			};
			// Play stays centred, with the first list placed to its left and the second to its
			// right, 4 pixels apart.
			alignerC = new ControlAlignerCenter(
				buttonPlay,
				new Control[] { comboBoxPeriod, panelByou, checkBoxShowInfo, buttonOpenParent, checkBoxLoop, buttonPrev },
				new Control[] { buttonNext, checkBoxAutoSkip, buttonMenu, checkBoxFullscreen },
				4);
			alignerR = new ControlAligner(
				new Control[] { buttonPageUp, buttonPageDown, trackRows },
				4);

			// Captured once before any scaling so repeated touch-mode switches always scale from
			// the original size and never compound.
			initialFontSize = Font.SizeInPoints;
			UpdateFonts();

			ResumeLayout();

			SettingsManager.Get.TouchModeChanged += TouchModeChanged;
			SettingsManager.Get.ShowInfoChanged += settings_ShowInfoChanged;
			SettingsManager.Get.OpenNextFlagsChanged += settings_OpenNextFlagsChanged;
			AllowDrop = true;
			dropManager = new FileDropManager();
			dropManager.Open += UI.DropOpen;
			dropManager.Control = this;
		}

		/// <summary>
		/// Connects the info toggle to the main form and mirrors the view's row count into Rows;
		/// until this runs, view_RowsChanged has no view to read.
		/// </summary>
		public void SetMain(FormMain main) {
			view = main.MainView;
			ShowInfo += main.ShowInfo_Click;
			view.RowsChanged += view_RowsChanged;
		}

		public ContextMenuStrip ButtonMenu {
			get { return contextMenuStrip; }
		}
		public bool Playing {
			get {
				return playing;
			}
			// Only swaps the play or pause image; no event is raised.
			set {
				playing = value;
				if (playing) {
					buttonPlay.Image = Properties.Resources.BtnPause;
				}
				else {
					buttonPlay.Image = Properties.Resources.BtnPlay;
				}
			}
		}
		public int Rows {
			get {
				return rows;
			}
			set {
				// The equality check stops echo loops when a RowsChanged listener feeds the same
				// value back through the view.
				if (rows == value) return;
				rows = value;
				trackRows.Value = value;
				if (RowsChanged != null){
					RowsChanged(this, EventArgs.Empty);
				}
			}
		}
		public Track Track {
			get {
				return track;
			}
		}
		public string Info {
			set {
				labelInfo.Text = value;
			}
		}
		public bool Loop {
			get {
				return checkBoxLoop.Checked;
			}
			set {
				checkBoxLoop.Checked = value;
			}
		}
		public bool AutoSkip {
			get {
				return checkBoxAutoSkip.Checked;
			}
			set {
				checkBoxAutoSkip.Checked = value;
			}
		}
		public bool IsFullscreen {
			get {
				return checkBoxFullscreen.Checked;
			}
			set {
				checkBoxFullscreen.Checked = value;
			}
		}
		public PageEffect PageEffect {
			get {
				return pageEffect;
			}
			set {
				if (pageEffect != value) {
					pageEffect = value;
					if (PageEffectChanged != null) {
						PageEffectChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Writes the setting formatted with NoUtil.FormatNo, and returns early when the text
		/// already matches, because assigning Text raises TextChanged, which would write the
		/// setting again.
		/// </summary>
		protected void UpdateSlideShowPeriod() {
			int sec = Settings.Get.SlideShowPeriod;
			string str_sec = NoUtil.FormatNo(sec, 3, false);
			if (comboBoxPeriod.Text == str_sec) {
				return;
			}
			comboBoxPeriod.Text = str_sec;
		}

		protected void UpdateFonts() {
			bool touch = Settings.Get.TouchMode;
			// In touch mode the font grows by 1.3, so a 9 point base becomes 11.7 points.
			Font = FontPool.Get.GetFont(initialFontSize * (touch ? 1.3f : 1f));
		}

		protected void UpdateCustomButton() {
			Button btn = buttonCustom;
			string text, tip;
			// Unknown button types return without touching the text or tooltip.
			switch (Settings.Get.CustomButtonType) {
			case CustomButtonType.None:
				text = tip = Properties.Resources.StringCustomButtonTypeNone;
				break;
			case CustomButtonType.DeleteFolder:
				text = tip = Properties.Resources.StringCustomButtonTypeDeleteFolder;
				break;
			default:
				return;
			}
			btn.Text = text;
			toolTip.SetToolTip(btn, tip);
		}

		public void settings_ShowInfoChanged(object sender, EventArgs e) {
			checkBoxShowInfo.Checked = Settings.Get.ShowInfo;
		}

		public void settings_OpenNextFlagsChanged(object sender, EventArgs e) {
			SkipEmptyFolderToolStripMenuItem.Checked = Settings.Get.OpenNextFlags
				.HasFlag(OpenNextFlags.SkipEmptyFolder);
		}

		public void IsFullscreenChanged(object sender, EventArgs e) {
			FullscreenManager manager = sender as FullscreenManager;
			if (manager == null) return;
			checkBoxFullscreen.Checked = manager.IsFullscreen;
		}

		/// <summary>
		/// Cancels auto-hide while the context menu asks to stay, while this panel or one of its
		/// children holds mouse capture, or while the period drop-down is open.
		/// </summary>
		public void AutoHide_Hide(object sender, CancelEventArgs e) {
			IntPtr hCapWnd = WinApi.GetCapture();
			if (MenuUtil.AvoidAutoHide(contextMenuStrip)) {
				e.Cancel = true;
			}
			else if (WinUtil.IsOrAncestor(Handle, hCapWnd)) {
				e.Cancel = true;
			}
			else if (comboBoxPeriod.DroppedDown) {
				e.Cancel = true;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);

			// コンボボックスの入力の際は除外する
			Control fc = this.ActiveControl;
			// The wheel is left to the focused combo box or track so it scrolls their value
			// instead of being forwarded through Wheel.
			if (fc is ComboBox || fc is BELLERO.Track) return;

			if (Wheel != null) {
				Wheel(this, e);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent) {
			base.OnLayout(levent);

			// Every height and width below comes from PanelMargin, which is built from the combo
			// box's preferred height.
			PanelMargin size = new PanelMargin(comboBoxPeriod.PreferredSize.Height);
			int w = this.Width;
			// The panel's own height is the track, its gap, the button line and the bottom gap, so
			// it follows the font size.
			int h = size.track_h + size.track_bottom + size.btn_h + size.play_bottom;

			int x = 0, y = 0;
			track.Bounds = new Rectangle(x, y, w, size.track_h);
			y += size.track_h + size.track_bottom;

			foreach (Control c in line_ctrls) {
				Rectangle r = c.Bounds;
				if (c is ButtonBase) {
					r.Y = y;
					r.Height = size.btn_h;
					bool wide = (Array.IndexOf(wide_btns, c) >= 0);
					if (wide) {
						r.Width = size.wide_btn_w;
					}
					else {
						r.Width = size.btn_w;
					}
				}
				else if (c == trackRows) {
					// Non-button controls are centred vertically on the button line: with btn_h 30
					// and ctrl_h 22 the control starts 4 pixels below the line top.
					r.Y = y + (size.btn_h - size.track_h) / 2;
					r.Height = size.track_h;
					r.Width = size.Calc(4);
				}
				else if (c == comboBoxPeriod) {
					r.Y = y + (size.btn_h - size.ctrl_h) / 2;
					r.Height = size.ctrl_h;
					r.Width = size.Calc(2);
				}
				else {
					r.Y = y + (size.btn_h - size.ctrl_h) / 2;
					r.Height = size.ctrl_h;
				}
				c.Bounds = r;
			}

			// Width is kept and only the height is forced to the computed total.
			this.Size = new Size(w, h);

			if (alignerR != null) {
				alignerR.AlignRight(this.Width - size.side);
			}
			if (alignerC != null) {
				alignerC.AlignHorizontal(this.Width / 2);
			}
			if (comboBoxPeriod != null) {
				Rectangle r1 = labelInfo.Bounds;
				Rectangle r2 = comboBoxPeriod.Bounds;
				// The info label stretches from its left edge to size.ctrl short of the combo box
				// and is clamped to zero width when they overlap.
				int w1 = r2.X - size.ctrl - r1.X;

				r1.Width = (w1 > 0 ? w1 : 0);
				labelInfo.Bounds = r1;
			}
			if (alignerR != null) {
				Rectangle r3 = checkBoxFullscreen.Bounds;
				int right = r3.Right + 4;
				// Right-aligned controls that would start left of the fullscreen button's right
				// edge plus 4 are hidden, so they never cover the centred group.
				foreach (Control c in alignerR.Controls) {
					c.Visible = (c.Bounds.X >= right);
				}
			}

			// カスタムボタンを配置
			{
				UpdateCustomButton();

				bool custom = (Settings.Get.CustomButtonType != CustomButtonType.None);
				Button btn1 = buttonCustom;
				Control c1 = alignerC.Rights.LastControl;
				Control c2 = alignerR.FirstControl;
				// The custom button fills the gap between the last centred control and the first
				// right-aligned one with 4 pixels on each side: with c1.Right 300 and c2.Left 400
				// it gets Left 304 and Width 92.
				int w1 = c2.Left - c1.Right - 8;
				// A gap narrower than one wide button hides the custom button whatever its type.
				if (w1 < size.wide_btn_w) {
					btn1.Visible = false;
					return;
				}
				btn1.Left = c1.Right + 4;
				btn1.Width = w1;
				btn1.Visible = custom;
			}
		}

		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);

			// 非表示になるとき
			if (!Visible && contextMenuStrip != null) {
				// Closing the menu here keeps it from floating on screen after the panel is
				// hidden.
				contextMenuStrip.Close();
			}
		}

		private void view_RowsChanged(object sender, EventArgs e) {
			Rows = view.Rows;
		}

		protected override void WndProc(ref Message m) {
			// Handles the message posted by the combo box's selection and drop-down handlers, read
			// after the combo box has finished updating its selection.
			const int WM_APP = 0x8000;

			// ドロップダウン可変時遅延イベント
			if (m.Msg == WM_APP) {
				int num;
				int i = this.comboBoxPeriod.SelectedIndex;
				// The range check skips the case where no item is selected and SelectedIndex is
				// -1.
				if (i >= 0 && i < NamedPeriods.Get.Count) {
					num = NamedPeriods.Get[i].Value;
					// Passing this as sender makes SlideShowPeriodChanged ignore the change, so
					// the text is normalised explicitly on the next line.
					SettingsManager.Get.SetSlideShowPeriod(num, this);
					UpdateSlideShowPeriod();
				}
				return;
			}

			base.WndProc(ref m);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Returning false leaves cursor keys to the focused control instead of handling them
			// as command keys.
			if (CtrlUtil.IsCursorKey(keyData)) {
				return false;
			}

			if (CtrlUtil.IsButtonKey(keyData) && CtrlUtil.ContainsFocus(all_btns)) {
				// フォーカスを持つボタンには機能キーを渡す
				return false;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void trackRows_Scroll(object sender, ScrollEventArgs e) {
			// Rows is only updated from the track while something listens to RowsChanged.
			if (RowsChanged == null) return;
			Rows = e.NewValue;
		}

		void comboBoxPeriod_Leave(object sender, EventArgs e) {
			int num1 = Settings.Get.SlideShowPeriod,
				num2 = NoUtil.ParseNo(comboBoxPeriod.Text, 3, num1);
			SettingsManager.Get.SetSlideShowPeriod(num2, this);
			UpdateSlideShowPeriod();
		}

		void comboBoxPeriod_TextChanged(object sender, EventArgs e) {
			try {
				// Parse failures while typing are swallowed, so partial text leaves the setting
				// unchanged until a valid number is entered.
				int num = NoUtil.ParseNo(comboBoxPeriod.Text, 3);
				SettingsManager.Get.SetSlideShowPeriod(num, this);
			}
			catch { }
		}

		private void checkBoxLoop_CheckedChanged(object sender, EventArgs e) {
			// Loop and auto-skip are mutually exclusive; unchecking auto-skip here raises its own
			// CheckedChanged, so AutoSkipChanged fires before LoopChanged.
			if (checkBoxLoop.Checked) {
				checkBoxAutoSkip.Checked = false;
			}
			if (LoopChanged != null) {
				LoopChanged(this, EventArgs.Empty);
			}
		}

		private void checkBoxAutoSkip_CheckedChanged(object sender, EventArgs e) {
			// Same exclusion in the other direction; unchecking loop fires LoopChanged before
			// AutoSkipChanged.
			if (checkBoxAutoSkip.Checked) {
				checkBoxLoop.Checked = false;
			}
			if (AutoSkipChanged != null) {
				AutoSkipChanged(this, EventArgs.Empty);
			}
		}

		private void PageEffectChanged_(object sender, EventArgs e) {
			// Checks the menu item whose index equals the effect's numeric value.
			MenuUtil.MenuItems_Check(PageEffectMenuItems, (int)this.PageEffect);
		}

		private void SlideShowPeriodChanged(object sender, EventArgs e) {
			// Changes made by this panel are skipped, since their text is already current.
			if (sender != this) {
				UpdateSlideShowPeriod();
			}
		}

		private void PageActionPeriodChanged(object sender, EventArgs e) {
			int ms = Settings.Get.PageActionPeriod;
			// Checks the menu item whose integer tag equals the period in milliseconds.
			MenuUtil.MenuItems_CheckTag<int>(PageActionPeriodMenuItems, ms);
		}

		private void TouchModeChanged(object sender, EventArgs e) {
			// Layout is suspended so the font change triggers one layout pass instead of many.
			SuspendLayout();
			{
				UpdateFonts();
			}
			ResumeLayout();
		}

		private void ProductManager_Changed(object sender, EventArgs e) {
			// Menu item availability is refreshed from PageEffectUtil whenever ProductManager
			// reports a change.
			PageEffectUtil.EnableMenu(PageEffectMenuItems);
		}

		private void buttonMenu_Click(object sender, EventArgs e) {
			Rectangle rect = buttonMenu.Bounds;
			Point pt = new Point(rect.Left, rect.Top);
			// The menu opens from the button's top-left corner and grows upward.
			contextMenuStrip.Show(this, pt, ToolStripDropDownDirection.AboveRight);
		}

		private void checkBoxShowInfo_Click(object sender, EventArgs e) {
			if (ShowInfo != null) {
				ShowInfo(sender, e);
			}
		}

		/// <summary>
		/// 選択が確定した
		/// </summary>
		private void comboBoxPeriod_SelectionChangeCommitted(object sender, EventArgs e) {
			// 遅延させて値取得
			WinApi.PostMessage(Handle, WinApi.WM_APP, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// 選択が完了した
		/// </summary>
		private void comboBoxPeriod_DropDownClosed(object sender, EventArgs e) {
			// 遅延させて値取得
			WinApi.PostMessage(Handle, WinApi.WM_APP, IntPtr.Zero, IntPtr.Zero);
		}

		private void buttonCustom_Click(object sender, EventArgs e) {
			CustomButtonType buttonType = Settings.Get.CustomButtonType;
			// Only DeleteFolder has an action; None and any other type do nothing.
			switch (buttonType) {
			case CustomButtonType.None:
				break;
			case CustomButtonType.DeleteFolder:
				Commands.DeleteFolder.Click(sender, e);
				break;
			}
		}

		private void buttonPlay_Click(object sender, EventArgs e) {
			if (Play != null) {
				Play(sender, e);
			}
		}

		private void buttonNext_Click(object sender, EventArgs e) {
			if (Next != null) {
				Next(sender, e);
			}
		}

		private void buttonPrev_Click(object sender, EventArgs e) {
			if (Prev != null) {
				Prev(sender, e);
			}
		}

		private void buttonPageUp_Click(object sender, EventArgs e) {
			if (PageUp != null) {
				PageUp(sender, e);
			}
		}

		private void buttonPageDown_Click(object sender, EventArgs e) {
			if (PageDown != null) {
				PageDown(sender, e);
			}
		}

		private void buttonOpenParent_Click(object sender, EventArgs e) {
			if (OpenParent != null) {
				OpenParent(sender, e);
			}
		}

		private void buttonFullscreen_Click(object sender, EventArgs e) {
			if (Fullscreen != null) {
				Fullscreen(sender, e);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				// The container owns the context menu and tooltip created in InitializeComponent.
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
