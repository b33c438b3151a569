using System.Windows.Forms;
using BELLERO;

namespace BELLERO
{
	/// <summary>
	/// フォームの制御パーツのユーティリティ
	/// </summary>
	public static class CtrlUtil
	{
		/// <summary>
		/// 再帰的にコントロールで活性な末端の Control を返す．
		/// </summary>
		/// <param name="container">ActiveControl を調べる最上位のコントロールを表す Container</param>
		/// <returns>
		/// コントロールツリーで見たときの，container
		/// が管理する ActiveControl 以下の最後のコントロール．
		/// container が非アクティブなら，null を返す．
		/// </returns>
		public static Control ActiveLeaf(ContainerControl container)
		{
			//container が非アクティブなら，null を返す．
			Control active = null;
			while (container != null)
			{
				Control activeNext = container.ActiveControl;
				if (activeNext == null)
					break;
				active = activeNext;
				// The walk stops at the first active control that is not a ContainerControl, and
				// that control is the leaf.
				container = active as ContainerControl;
			}
			return active;
		}
		
		/// <summary>
		/// コントロールツリーで活性な末端の Control が visible か．
		/// </summary>
		/// <param name="container">ActiveControl を調べる最上位のコントロールを表す Container</param>
		/// <returns>
		/// コントロールツリーの container
		/// からたどった ActiveControl に visible ではないコントロールが
		/// 含まれていれば偽．null の場合も偽．
		/// </returns>
		public static bool IsVisibleActiveLeaf(ContainerControl container)
		{
			//container が非アクティブなら，false を返す．
			Control active = null;
			while (container != null)
			{
				// Any hidden container or active control along the chain makes the whole result
				// false.
				if (!container.Visible)
					return false;
				Control activeNext = container.ActiveControl;
				if (activeNext == null)
					break;
				active = activeNext;
				if (!active.Visible)
					return false;
				container = active as ContainerControl;
			}
			if (active == null)
				return false;
			return true;
		}
		
		/// <summary>
		/// ctrls の少なくとも 1 つは FOCUS.
		/// </summary>
		/// <param name="ctrls">調べる対象</param>
		/// <returns> ctrls の少なくとも 1 つは FOCUS．</returns>
		public static bool ContainsFocus(this Control[] ctrls)
		{
			foreach (Control ctrl in ctrls)
				if (ctrl.ContainsFocus) return true;
			return false;
		}

		/// <summary>
		/// ComboBox はそのキーイベントを使って編集が行われるので，
		/// ComboBox が処理してはならないキーを羅列する．
		/// </summary>
		/// <param name="keyData">KeyDown() に投げるキーイベント</param>
		/// <returns>
		/// ComboBox が処理を奪っても良いキーの場合は偽
		/// </returns>
		public static bool IsComboBoxKey(Keys keyData)
		{
			// Ctrl+A, C, D and X, and every unmodified key except Tab, go to the ComboBox; Shift
			// or Alt combinations never do.
			Keys modifier = keyData & Keys.Modifiers;
			Keys code = keyData & Keys.KeyCode;
			if (modifier == Keys.Control)
			{
				//C-a,C-c,C-d,C-x は編集テキスト領域の操作とみなす
				switch(code)
				{
				case Keys.A	 :
				case Keys.C	 :
				case Keys.D	 :
				case Keys.X	 :return true;
				default:return false;
				}
			}
			else if (modifier == Keys.None)
			{
				//Tab 以外は編集テキスト領域の操作とみなす
				switch(code)
				{
				case Keys.Tab:return false;
				default: return true;
				}
			}
			return false;
		}

		public static bool IsTabKey(Keys keyData)
		{
			Keys modifier = keyData & Keys.Modifiers;
			if (modifier != Keys.None) return false;
			// keyData carries no modifiers here, so it is compared directly with the bare key
			// codes.
			switch(keyData)
			{
			case Keys.Left:
			case Keys.Right:return true;
			}
			return false;
		}

		public static bool IsTreeViewKey(Keys keyData)
		{
			Keys modifier = keyData & Keys.Modifiers;
			if (modifier != Keys.None) return false;
			if (keyData == Keys.Tab) return false;
			return true;
		}

		public static bool IsCursorKey(this Keys keyData)
		{
			switch(keyData)
			{
			case Keys.Left:
			case Keys.Up:
			case Keys.Right:
			case Keys.Down:return true;
			}
			return false;
		}

		public static bool IsButtonKey(this Keys keyData)
		{
			switch(keyData)
			{
			case Keys.Space : return true;
			}
			return false;
		}
	}
}
