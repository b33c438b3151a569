/*
 * Holds the program's effect commands as static fields, all built against one FormMain by SetMain.
 * SetMain must run before any field is read or ConnectEffectMenus is called, because until then
 * they are all null. PageEffects is filled by position, and ConnectEffectMenus pairs menu items
 * with those commands in that same order.
 */
namespace Pellera {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	internal static class Cmd {
		public static EffectCommand FilterNone;
		public static EffectUnsharpCommand Unsharp;
		public static EffectMosaicCommand Mosaic;
		public static EffectLevelCommand Level;
		public static EffectCommand Mono;
		public static EffectCommand InvertColor;
		public static EffectCommand InvertNone;
		public static EffectCommand InvertX;
		public static EffectCommand InvertY;
		public static EffectCommand InvertXY;
		public static EffectSpotlightCommand Spotlight;
		public static EffectColorBalanceCommand ColorBalance;

		public static PageEffectCommand[] PageEffects;

		public static void SetMain(FormMain main) {
			FilterNone = new EffectCommand(main, EffectMenuType.FilterNone);
			Unsharp = new EffectUnsharpCommand(main);
			Mosaic = new EffectMosaicCommand(main);
			Level = new EffectLevelCommand(main);
			Mono = new EffectCommand(main, EffectMenuType.Mono);
			InvertColor = new EffectCommand(main, EffectMenuType.InvertColor);
			InvertNone = new EffectCommand(main, EffectMenuType.InvertNone);
			InvertX = new EffectCommand(main, EffectMenuType.InvertX);
			InvertY = new EffectCommand(main, EffectMenuType.InvertY);
			InvertXY = new EffectCommand(main, EffectMenuType.InvertXY);
			Spotlight = new EffectSpotlightCommand(main);
			ColorBalance = new EffectColorBalanceCommand(main);

			// The nine page effects are made by casting each index to PageEffect, so array order
			// follows the enum values. Slot 5 gets PageEffectWipeCommand instead of the plain
			// command.
			int ec = 9;
			PageEffects = new PageEffectCommand[ec];
			for(int i=0; i < ec; i++) {
				if(i == 5) {
					PageEffects[i] = new PageEffectWipeCommand(main);
				} else {
					PageEffects[i] = new PageEffectCommand(main, (PageEffect)i);
				}
			}
		}

		public static void ConnectEffectMenus(IList<ToolStripMenuItem> items) {
			int itemCount = items.Count;
			int ec = PageEffects.Length;
			// Items and commands are paired by position. Extra items or extra commands on either
			// side are left unconnected.
			for(int i=0, c=Math.Min(itemCount, ec); i < c; i++) {
				PageEffects[i].ConnectMenu(items[i]);
			}
		}
	}
}
