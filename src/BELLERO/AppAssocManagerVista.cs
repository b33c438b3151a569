/*
 * Manages per-extension default-app associations through an AppAssocRegistration created in the
 * constructor and released in Dispose. Querying and associating delegate to that object at the
 * effective association level. Dissociating a still-associated extension throws. A separate static
 * helper removes the current user's UserChoice registry key for an extension.
 */
namespace BELLERO {
using System;
using System.Text;
using Microsoft.Win32;

public class AppAssocManagerVista : AppAssocManager {
	protected AppAssocRegistration r;
	protected const string ExplorerFileExts = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\";

	public AppAssocManagerVista(string appName) : base(appName) {
		r = AppAssocRegistration.CreateInstance();
	}

	public override void Dispose() {
		r.Dispose();
	}

	public override bool IsAssociatedExt(string ext) {
		return r.QueryAppIsDefault(AppName, ext, ASSOCIATIONTYPE.FILEEXTENSION, ASSOCIATIONLEVEL.EFFECTIVE);
	}

	public override void AssociateExt(string ext) {
		// Skips the registration call when the app is already the effective default.
		if (IsAssociatedExt(ext)) { return; }

		r.SetAppAsDefault(AppName, ext, ASSOCIATIONTYPE.FILEEXTENSION);
	}

	public override void DissociateExt(string ext) {
		if (!IsAssociatedExt(ext)) { return; }
		// Only reached when the extension is still associated; an unassociated extension returns
		// silently.
		throw new AppAssocException(Properties.Resources.StringErrAppDissocVista, ext, true);
	}

	public static void DissociateExtImpl(string ext) {
		try {
			StringBuilder sb = new StringBuilder();
			sb.Append(ExplorerFileExts);
			sb.Append(ext);
			sb.Append(@"\");
			sb.Append("UserChoice");
			// For ext ".jpg" this deletes ...\FileExts\.jpg\UserChoice under the current user. Any
			// failure, including a missing key, is rewrapped as AppAssocException with the
			// original as inner exception.
			Registry.CurrentUser.DeleteSubKey(sb.ToString());
		} catch (Exception ex) {
			throw new AppAssocException(Properties.Resources.StringErrAppAssoc, ext, false, ex);
		}
	}
}
}
