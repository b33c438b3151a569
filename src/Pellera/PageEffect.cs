/*
 * Defines the page transition effects and builds the radio menu for choosing one. Menu items are
 * created in enum order, so an item's index equals its PageEffect value. EnableMenu relies on that
 * mapping to disable the advanced effects unless the product allows them.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Serialization;
using Pellera.Properties;
using BELLERO;

// $if(notTrial)$ // for delegate
using System.IO.Compression;
// $endif$

namespace Pellera
{
	// ページと次のページにおける表示効果の指定効果
	public enum PageEffect
	{
		Random = 0,
		Overlap = 1,
		Fade = 2,
		CustomFade = 3,
		Scroll = 4,
		Wipe = 5,
		MonoFade = 6,
		RippleFade = 7,
		None = 8,
		/// <summary>
		/// Count follows None, so it equals the number of selectable effects, one per menu item.
		/// </summary>
		Count,
		/// <summary>
		/// These aliases mark the last value of each group: Wipe ends the basic effects and
		/// RippleFade ends the advanced ones.
		/// </summary>
		RandomBasic = Wipe,
		RandomAdvanced = RippleFade,
	}

	// PageEffect の実装
	// メニュー
	class PageEffectUtil
	{
		// 効果は拡張機能に属するか
		public static bool IsAdvanced(PageEffect pe)
		{
			// Only MonoFade and RippleFade lie after Wipe and up to RippleFade, so only those two
			// are advanced.
			return
				pe > PageEffect.Wipe && pe <= PageEffect.RippleFade;
		}

		// メニュー作成
		public static ToolStripRadioButtonMenuItem[] CreateMenu()
		{
			int w = 232;
			int h = 22;

			ToolStripRadioButtonMenuItem[] a = MenuUtil.CreateToolStripRadioButtonMenuItems(w, h, new string[] { Resources.StringMenuEffectRandom, Resources.StringMenuEffectOverlap, Resources.StringMenuEffectFade, Resources.StringMenuEffectCustomFade, Resources.StringMenuEffectScroll, Resources.StringMenuEffectWipe, Resources.StringMenuEffectMonoFade, Resources.StringMenuEffectRippleFade, Resources.StringMenuEffectNone });
			string shortCutText = Resources.StringMenuRClickSetting;
			// Only the Wipe item shows the right-click hint text.
			a[(int)PageEffect.Wipe].ShortcutKeyDisplayString = shortCutText;

			EnableMenu(a);

			return a;
		}

		// メニュー更新
		public static void EnableMenu(ToolStripRadioButtonMenuItem[] menus)
		{
			bool canAdvanced = ProductManager.Get.CanAdvancedLayoutMotion();
			for (int i = 0; i < menus.Length; i++)
			{
				// Casting the index to PageEffect depends on CreateMenu listing the names in enum
				// order.
				menus[i].Enabled =
					canAdvanced ||
					(!IsAdvanced((PageEffect)i));
			}
		}

    }

}
