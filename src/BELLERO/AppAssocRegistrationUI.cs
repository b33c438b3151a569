/*
 * Wraps a COM application-association UI object. CreateInstance builds it,
 * LaunchAdvancedAssociationUI forwards an application name to it, and Dispose hands it to
 * ComUtil.Release.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO {

	#region AppAssocRegistrationUI

	public	class	AppAssocRegistrationUI : IDisposable {

		#region ライフ サイクル

		private AppAssocRegistrationUI(IApplicationAssociationRegistrationUI p) {
			this.p = p;
		}

		public static AppAssocRegistrationUI CreateInstance() {
			IApplicationAssociationRegistrationUI p = null;
			try {
				ComApplicationAssociationRegistrationUI ui
			      = new ComApplicationAssociationRegistrationUI();
				p = ui as IApplicationAssociationRegistrationUI;
			}
			catch {
			}
			// Any failure while constructing or casting the COM object is swallowed above. It
			// surfaces here instead, as a COMException carrying a localized message.
			if (p == null) {
				throw new COMException(
					Properties.Resources.StringErrCreateAppAssocRegistrationUI);
			}
			return new AppAssocRegistrationUI(p);
		}
		#endregion

		#region Identify

		private IApplicationAssociationRegistrationUI p;
		#endregion

		#region 操作

		public void Dispose() {
			ComUtil.Release(ref p);
		}
		#endregion

		#region メソッド

		public void LaunchAdvancedAssociationUI(
	    string appName) {
			p.LaunchAdvancedAssociationUI(appName);
		}
		#endregion
	}
	#endregion
}
