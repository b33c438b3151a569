/*
 * Toggles the NamedRegex stored in the clicked menu item's Tag, mirrors it in the item's check
 * mark and fires the filter-changed event.
 */
using System;
using System.Windows.Forms;

namespace Pellera
{
	class FnameFilterCommand : BELLERO.Command
	{
		public FnameFilterCommand(Control parent) : base(parent)
		{
		}

		public override void DoImpl(bool exec)
		{
			if (!exec)
			{
				return;
			}

			// The sender must be a ToolStripMenuItem whose Tag holds a NamedRegex.
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			BELLERO.NamedRegex re = item.Tag as BELLERO.NamedRegex;
			re.Use = !re.Use;
			item.Checked = re.Use;

			SettingsManager.Get.FireFnameFilterChanged();
		}

		public static void ClickS(object sender, EventArgs e)
		{
			new FnameFilterCommand(FormMain.Get).Click(sender, e);
		}
	}
}
