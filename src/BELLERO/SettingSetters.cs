/*
 * Forwards each of its four calls to every SettingSetter in the list, in list order, and gives
 * SetSettings the same settings object each time.
 */
using System.Collections.Generic;

namespace BELLERO {
	public class SettingSetters : List<SettingSetter> {
		public void SetSettings(object settings) {
			foreach(SettingSetter ss in this) ss.SetSettings(settings);
		}
		public void UpdateCtrl() {
			foreach(SettingSetter ss in this) ss.UpdateCtrl();
		}
		public void UpdateEnableCtrl() {
			foreach(SettingSetter ss in this) ss.UpdateEnableCtrl();
		}

		public void UpdateData() {
			foreach(SettingSetter ss in this) ss.UpdateData();
		}
	}
}
