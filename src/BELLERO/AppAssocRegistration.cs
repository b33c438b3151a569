/*
 * Wraps the shell's default-program association object. CreateInstance makes the object or throws
 * a COMException. QueryAppIsDefault and SetAppAsDefault pass their calls straight to it, and
 * Dispose releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO {

	/// <summary>
	/// The default-program associations of Vista and later (IApplicationAssociationRegistration);
	/// AppAssocRegistrationUI is its control panel page.
	/// </summary>
	public	class	AppAssocRegistration : IDisposable {

		private AppAssocRegistration(IApplicationAssociationRegistration p) {
			this.p = p;
		}

		public static AppAssocRegistration CreateInstance() {
			IApplicationAssociationRegistration p = null;
			try {
				// The as cast gives null instead of throwing when the object lacks the interface.
				// A creation failure is swallowed, so both cases reach the single COMException
				// below.
				p = new ComApplicationAssociationRegistration() as IApplicationAssociationRegistration;
			}
			catch {
			}
			if (p == null) {
				throw new COMException(
					Properties.Resources.StringErrCreateAppAssocRegistration);
			}
			return new AppAssocRegistration(p);
		}

		private IApplicationAssociationRegistration p;

		public void Dispose() {
			ComUtil.Release(ref p);
		}

		public bool QueryAppIsDefault(string appName, string query, ASSOCIATIONTYPE type, ASSOCIATIONLEVEL level) {
			bool isDefault;
			// The COM method takes the query first and the app name fourth, the reverse of this
			// method's order.
			p.QueryAppIsDefault(query, type, level, appName, out isDefault);
			return isDefault;
		}

		public void SetAppAsDefault(string appName, string query, ASSOCIATIONTYPE type) {
			p.SetAppAsDefault(appName, query, type);
		}
	}
}
