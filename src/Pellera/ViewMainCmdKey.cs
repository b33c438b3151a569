/*
 * Maps keyboard input to actions on the main image view. ProcessCmdKey first passes the key to the
 * shared editing shortcuts in EditableUtil. It then splits the key into a code and modifiers and
 * dispatches on an exact modifier match: none, Ctrl, Shift or Alt. Any other combination, such as
 * Ctrl+Shift, returns false and is not handled. IsInputKey claims Return so that the key reaches
 * OnKeyDown, which calls FlipRows.
 */
using System;
using System.Windows.Forms;
using Props = Pellera.Properties;
namespace Pellera {
internal class ViewMainCmdKey {
	protected ViewMain view;

	public ViewMainCmdKey(ViewMain view){
		this.view = view;
	}

	public bool IsInputKey(Keys keyData){
		if(keyData == Keys.Return)
			return true;

		return false;
	}

	public void OnKeyDown(KeyEventArgs e){
		if(e.KeyData == Keys.Return)
			view.FlipRows(-1, null);
	}

	public bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
	//共通 
		if(BELLERO.EditableUtil.ProcessCmdKey(view, keyData))
			return true;

		Keys code = keyData & Keys.KeyCode;
		Keys mod = keyData & Keys.Modifiers;

		// A true result marks the key as handled. Keys not listed under a modifier fall through to
		// the false at the end.
		if(mod == 0) {
			switch(code){
			// Backspace jumps through P to PageUp, so it pages back just as P does.
			case Keys.Back: goto case Keys.P;//ダミー
			case Keys.Escape:
				view.ClearAction();

				if(view.Playing){
					view.Playing = false;
					view.InstantMessage(Props.Resources.StringSlideshowStopped);
				}
				// Escape returns false even after acting, so the key continues through normal
				// processing.
				return false;

			case Keys.Up:
			{
				bool immediate = BELLERO.MessageUtil.IsImmediateKeyDown(ref msg);
				// The scroll is skipped, and the key left unhandled, only when
				// CheckWheelIdleIgnore says to ignore it and IsImmediateKeyDown is false.
				if(view.CheckWheelIdleIgnore(BELLERO.WinUtil.WheelDelta(true)) && !immediate) return false;
				view.ScrollDelta(BELLERO.WinUtil.WheelDelta(true));
				return true;
			}
			case Keys.Down:
			{
				bool immediate = BELLERO.MessageUtil.IsImmediateKeyDown(ref msg);
				if(view.CheckWheelIdleIgnore(BELLERO.WinUtil.WheelDelta(false)) && !immediate) return false;
				view.ScrollDelta(BELLERO.WinUtil.WheelDelta(false));
				return true;
			}
			case Keys.Left:
				// With a positive layout rate, Left and Right scroll horizontally. Otherwise they
				// zoom, Left with the false delta and Right with the true delta.
				if(view.LayoutNow.Param.Rate > 0)
				{
					bool immediate = BELLERO.MessageUtil.IsImmediateKeyDown(ref msg);
					if(view.CheckWheelIdleIgnore(BELLERO.WinUtil.WheelDelta(true)) && !immediate) return false;
					view.ScrollDeltaH(BELLERO.WinUtil.WheelDelta(true));
				}
				else	view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(false), null);
				return true;
			case Keys.Right:
				if(view.LayoutNow.Param.Rate > 0)
				{
					bool immediate = BELLERO.MessageUtil.IsImmediateKeyDown(ref msg);
					if(view.CheckWheelIdleIgnore(BELLERO.WinUtil.WheelDelta(false)) && !immediate) return false;
					view.ScrollDeltaH(BELLERO.WinUtil.WheelDelta(false));
				}
				else	view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(true), null);
				return true;
			// Space jumps through N to PageDown.
			case Keys.Space: goto case Keys.N;//ダミー
			case Keys.P: goto case Keys.PageUp;//ダミー
			case Keys.N: goto case Keys.PageDown;//ダミー
			case Keys.PageUp:   view.PageDelta(BELLERO.WinUtil.WheelDelta(true));  return true;
			case Keys.PageDown: view.PageDelta(BELLERO.WinUtil.WheelDelta(false)); return true;
		//数値
			case Keys.D0: view.SetRows(10);	return true;
			case Keys.D1: goto case Keys.D9;//ダミー
			case Keys.D2: goto case Keys.D9;//ダミー
			case Keys.D3: goto case Keys.D9;//ダミー
			case Keys.D4: goto case Keys.D9;//ダミー
			case Keys.D5: goto case Keys.D9;//ダミー
			case Keys.D6: goto case Keys.D9;//ダミー
			case Keys.D7: goto case Keys.D9;//ダミー
			case Keys.D8: goto case Keys.D9;//ダミー
			case Keys.D9:
				view.SetRows(BELLERO.FormUtil.NoFromKeys(code));
				return true;
			case Keys.OemPeriod:
				view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(true), null);
				return true;
			case Keys.Oemcomma:
				view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(false), null);
				return true;
		//その他
			case Keys.I:
				// Toggles the info display by passing the negation of the current setting.
				SettingsManager.Get.SetShowInfo(!Settings.Get.ShowInfo, this);
				return true;
			case Keys.U: OpenParentCommand.ClickS(this, EventArgs.Empty); return true;
			}
		}
		else if(mod == Keys.Control) {
			switch(code) {
			case Keys.A:
				// With Ctrl, Up and Down zoom, and PageUp and PageDown open the previous and next
				// item.
				view.SelectManager.SelectAll();
				return true;
			case Keys.D:
				view.SelectManager.DeselectAll();
				return true;
			case Keys.Up: {
				view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(true), null);
				return true;
			}
			case Keys.Down: {
				view.ZoomInOutDelta(BELLERO.WinUtil.WheelDelta(false), null);
				return true;
			}
			case Keys.PageDown: OpenNextCommand.ClickS(this, EventArgs.Empty); return true;
			case Keys.PageUp: OpenPrevCommand.ClickS(this, EventArgs.Empty); return true;
			}
		}
		else if(mod == Keys.Shift) {
			switch(code) {
			case Keys.Up: {
				// With Shift, Up and Down step by frames instead of scrolling.
				view.FrameDelta(BELLERO.WinUtil.WheelDelta(true));
				return true;
			}
			case Keys.Down: {
				view.FrameDelta(BELLERO.WinUtil.WheelDelta(false));
				return true;
			}
			}
		}
		else if(mod == Keys.Alt) {
			switch(code) {
			// Alt+Enter switches fullscreen on or off.
			case Keys.Enter: FormMain.Get.FullscreenManager.FlipFullscreen(); return true;
			}
		}
		return false;

	}

} // class ViewMainCmdKey

} // namespace
