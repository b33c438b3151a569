/*
 * Keeps the password in Regist.config under AppInfo.DataPath. It supplies BaseSettings with a file
 * name, folder and value copying, and shows load or save errors in a FormError dialog instead of
 * throwing them.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using BELLERO;

namespace BELLERO {
	#region RegistSettings

	public class RegistSettings : BaseSettings {
		public String password;
		public String comment = "You must not distribute this file !!";

		public void SetValues(RegistSettings x)
		{
			password = x.password;
		}

		public override String _Filename
		{
			get
			{
				return "Regist.config";
			}
		}

		public override String _Folder
		{
			get
			{
				return BELLERO.AppInfo.DataPath;
			}
		}

		public override void SetValues(BaseSettings x)
		{
			// Throws InvalidCastException when x is not a RegistSettings.
			SetValues((RegistSettings)x);
		}

		public void SaveSettings(IWin32Window owner)
		{
			try
			{
				SaveSettings(this);
			}
			catch (Exception ex)
			{
				new FormError().ShowDialog(owner, "", ex);
			}
		}

		public bool LoadSettings(IWin32Window owner)
		{
			try
			{
				return LoadSettings(this);
			}
			catch (Exception ex)
			{
				// After the error dialog is shown, a failed load reports false to the caller.
				new FormError().ShowDialog(owner, "", ex); return false; }		}
	}
	#endregion
}
