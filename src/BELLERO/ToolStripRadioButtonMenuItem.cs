using System;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>
	/// A menu item of a radio group: the radio items that share its menu form the group, and
	/// checking one unchecks the others.
	/// </summary>
	public class ToolStripRadioButtonMenuItem : ToolStripMenuItem {
		protected override void OnCheckedChanged(EventArgs e) {
			base.OnCheckedChanged(e);
			if(!Checked || Owner == null) {
				return;
			}
			foreach(ToolStripItem item in Owner.Items) {
				ToolStripRadioButtonMenuItem radio = item as ToolStripRadioButtonMenuItem;
				if(radio != null && radio != this) {
					radio.Checked = false;
				}
			}
		}
	}
}
