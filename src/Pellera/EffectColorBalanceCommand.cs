/*
 * Menu command that toggles or sets the colour balance effect. A right click also opens a modeless
 * FormColorBalance filled with the stored R, G and B values; its Changed event writes them back to
 * Settings and fires the effect-changed notification.
 */
using System;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// 色合い効果
	class EffectColorBalanceCommand : EffectCommand
	{
		/// <summary>
		/// The Changed handler reads from this field, so it always uses the most recently opened
		/// form.
		/// </summary>
		protected FormColorBalance form;

		public EffectColorBalanceCommand(Control parent) : base(parent, EffectMenuType.ColorBalance) {}
		public override void ConnectMenu(ToolStripMenuItem item) { this.ConnectMenuLR(item); }

		public override void DoImpl(bool exec)
		{
			if (!exec) return;
			// Nothing happens while ModelessCounter reports a count.
			if (ModelessCounter.Get.IsCount) return;

			EffectType before = Settings.Get.EffectType;
			// The new effect type comes from InvertOrSet, given the current type and whether the
			// menu was right clicked.
			EffectType setting = InvertOrSet(before, EffectType.ColorBalance, IsRClicked);
			SettingsManager.Get.SetEffectType(setting, sender);

			if (!IsRClicked) return;
			form = new FormColorBalance();
			form.ColorBalanceR = Settings.Get.ColorBalanceR;
			form.ColorBalanceG = Settings.Get.ColorBalanceG;
			form.ColorBalanceB = Settings.Get.ColorBalanceB;
			form.Changed += new EventHandler(formColorBalance_Changed);
			form.Show(FormMain.Get.MainView);
		}

		public void formColorBalance_Changed(object sender, EventArgs e)
		{
			Settings.Get.ColorBalanceR = form.ColorBalanceR;
			Settings.Get.ColorBalanceG = form.ColorBalanceG;
			Settings.Get.ColorBalanceB = form.ColorBalanceB;
			SettingsManager.Get.FireEffectChanged();
		}
	}
}
