/*
 * Application-wide message filter that turns mouse X-button presses and double clicks into ClickX1
 * and ClickX2 events on one shared instance. Start and Stop register and unregister the filter at
 * most once each, tracked by the started flag.
 */
using System;
using System.Windows.Forms;


namespace BELLERO {
	/// <summary>戻る・進むボタンのメッセージフック</summary>
	internal class XClickHandler : IMessageFilter {
		private const int WM_XBUTTONDOWN = 0x020B;
		private const int WM_XBUTTONDBLCLK = 0x020D;

		protected static XClickHandler singleton = new XClickHandler();

		/// <summary>唯一のXClickHandler</summary>
		public static XClickHandler Get { get { return singleton; } }

		#region プロパティ

		protected bool started;

		#endregion

		#region イベント

		public event EventHandler ClickX1;
		public event EventHandler ClickX2;

		#endregion

		#region 開始と終了

		/// <summary>メッセージのフックを開始する</summary>
		public void Start() {
			if (started) return;
			started = true;

			Application.AddMessageFilter(this);
		}

		/// <summary>メッセージのフックを終了する</summary>
		public void Stop() {
			if (started == false) return;
			started = false;

			Application.RemoveMessageFilter(this);
		}

		#endregion

		#region メッセージフィルタ

		public bool PreFilterMessage(ref Message m) {
			if (m.Msg == WM_XBUTTONDBLCLK || m.Msg == WM_XBUTTONDOWN) {
				// The MK flags in WParam tell which X button was involved; when both bits are set,
				// only ClickX1 fires.
				uint value = unchecked((uint)m.WParam.ToInt32());
				MK state = unchecked((MK)value);
				bool bX1 = ((state & MK.XBUTTON1) != 0);
				bool bX2 = ((state & MK.XBUTTON2) != 0);
				if (bX1) {
					FireClickX1(this, EventArgs.Empty);
					return false;
				} else if (bX2) {
					FireClickX2(this, EventArgs.Empty);
					return false;
				}
			}

			// Every path returns false, so the message also reaches its target control.
			return false;
		}

		#endregion

		#region イベントの発生

		public void FireClickX1(object sender, EventArgs e) {
			if (ClickX1 != null)
				ClickX1(sender, e);
		}

		public void FireClickX2(object sender, EventArgs e) {
			if (ClickX2 != null)
				ClickX2(sender, e);
		}

		#endregion
	}
}
