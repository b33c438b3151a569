/*
 * Stands in for file-association management on a platform where it is not supported. All three
 * capability flags report false, and every operation throws: the query throws a plain exception,
 * while associate and dissociate throw an AppAssocException that carries the extension and true or
 * false.
 */
namespace BELLERO {
using System;
using Microsoft.Win32;

public class AppAssocManager10 : AppAssocManager {

	public AppAssocManager10(string appName) : base(appName) { }
	public override bool CanIsAssociated { get { return false; } }
	public override bool CanAssociate { get { return false; } }
	public override bool CanDissociate { get { return false; } }

	public override bool IsAssociatedExt(string ext) {
		throw new Exception(Properties.Resources.StringErrAppAssocWin10);
	}
	public override void AssociateExt(string ext) {
		throw new AppAssocException(Properties.Resources.StringErrAppAssocWin10, ext, true);
	}
	public override void DissociateExt(string ext) {
		throw new AppAssocException(Properties.Resources.StringErrAppAssocWin10, ext, false);
	}
}
}
