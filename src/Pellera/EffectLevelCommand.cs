/*
 * Menu command for the level effect. A left click toggles the Level flag. A right click forces the
 * flag on and opens a modeless FormLevel; its Changed event writes LevelMin and LevelMax back and
 * refires the effect-changed event.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
	class EffectLevelCommand : EffectCommand
	{
		protected FormLevel form;

		public EffectLevelCommand(Control parent)
			: base(parent, EffectMenuType.Level)
		{
		}

		public override void ConnectMenu(ToolStripMenuItem item)
		{
			this.ConnectMenuLR(item);
		}

		public override void DoImpl(bool exec)
		{
			if (!exec)
			{
				return;
			}

			if (BELLERO.ModelessCounter.Get.IsCount)
			{
				return;
			}

			EffectType et;
			EffectType old = Settings.Get.EffectType;

			if (!IsRClicked)
			{
				// XOR flips only the Level bit and leaves the other effect flags as they were.
				et = old ^ EffectType.Level;
			}
			else
			{
				et = old | EffectType.Level;
			}

			SettingsManager.Get.SetEffectType(et, sender);

			if (!IsRClicked)
			{
				return;
			}

			this.form = new FormLevel();
			this.form.LevelMin = Settings.Get.LevelMin;
			this.form.LevelMax = Settings.Get.LevelMax;
			this.form.Changed += new EventHandler(this.formLevel_Changed);
			this.form.Show(FormMain.Get.MainView);
		}

		public void formLevel_Changed(object sender, EventArgs e)
		{
			Settings.Get.LevelMin = this.form.LevelMin;
			Settings.Get.LevelMax = this.form.LevelMax;
			SettingsManager.Get.FireEffectChanged();
		}
	}
}
