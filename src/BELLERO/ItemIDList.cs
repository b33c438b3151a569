/*
 * Wraps a shell item ID list pointer that the object owns: the pointer-taking constructor adopts
 * it and adds its size as GC memory pressure, and the finalizer frees it with ILFree. Static
 * factories clone, parse paths or look up special folders and hand the new pointer to FromPtr.
 * Instance members bind to the item's parent ShellFolder or call the IL* functions, and each
 * brackets the native call with Pin and Unpin. The static *Ptr variants work on a raw pointer that
 * the caller keeps alive.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using BELLERO;

namespace BELLERO {
	public class ItemIDList {
		/// <summary>
		/// ByRef pin pidl. Use to or from ShellApi.
		/// </summary>
		public ItemIDList() {
			pidl = IntPtr.Zero;
		}
		
		/// <summary>
		/// Takes ownership of pidl, since the finalizer frees it, so the caller must neither free
		/// it nor wrap it a second time.
		/// </summary>
		public ItemIDList(IntPtr pidl) {
			Pin();
			try {
				this.pidl = pidl;
				if(pidl != IntPtr.Zero) {
					// Tells the GC how much unmanaged memory this small object holds; the
					// finalizer removes the same amount, measured again from the same pointer.
					GC.AddMemoryPressure(ShellApiIL.ILGetSize(pidl));
				}
			}
			finally {
				Unpin();
			}
		}

		/// <summary>
		/// Releases the pressure and the native list; a zero pidl, as left by the default
		/// constructor, skips both.
		/// </summary>
		~ItemIDList() {
			if(pidl != IntPtr.Zero) {
				GC.RemoveMemoryPressure(ShellApiIL.ILGetSize(pidl));
				ShellApiIL.ILFree(pidl);
				pidl = IntPtr.Zero;
			}
		}
		
		// 使い方に注意。
		public static ItemIDList FromPtr(IntPtr pidl) {
			if( pidl == IntPtr.Zero ) {
				return null;
			}
			return new ItemIDList(pidl);
		}
		
		public static ItemIDList CreateFirst(IntPtr pidl) {
			if( pidl == IntPtr.Zero ) {
				return null;
			}
			// ILCloneFirst copies only the first ID into new memory, so the new object owns the
			// copy and the caller keeps the original.
			return FromPtr(ShellApiIL.ILCloneFirst(pidl));
		}
		
		public static ItemIDList Create(IntPtr pidl) {
			if( pidl == IntPtr.Zero ) {
				return null;
			}
			return FromPtr(ShellApiIL.ILClone(pidl));
		}
		
		public static ItemIDList FromPath(string path) {
			SFGAO a = (SFGAO)0;
			return FromPath( path, ref a );
		}

		/// <summary>
		/// SHParseDisplayName parses the path. sfgao carries the attributes to query in and the
		/// returned attributes out. A negative HRESULT throws, and a zero pidl gives null.
		/// </summary>
		public static ItemIDList FromPath(string path, ref SFGAO sfgao) {
			IntPtr pidl;
			SFGAO sfgaoIn    = sfgao;
			SFGAO sfgaoOut = (SFGAO)0;
			
			int hr = ShellApi.SHParseDisplayName(path, IntPtr.Zero, out pidl, sfgaoIn, out sfgaoOut);
			if( hr < 0 ) {
				Marshal.ThrowExceptionForHR(hr);
			}
			
			sfgao = sfgaoOut;
			return FromPtr(pidl);
      	}
		
		public static ItemIDList SimpleFromPath(string path) {
			IntPtr pidl = ShellApi.SHSimpleIDListFromPath(path);
			if(pidl == IntPtr.Zero) {
				return null;
			}
			else {
				return FromPtr(pidl);
			}
		}
		
		/// <summary>
		/// Walks up from path until one parses. Only FileNotFoundException moves on to the parent,
		/// and any other exception stops at once. When the root, an unchanged parent or an empty
		/// parent is reached, it returns null with err holding the last exception.
		/// </summary>
		public static ItemIDList ExistAncestorFromPath(string path, out Exception err) {
			err = null;
			while(true) {
				ItemIDList idl = null;
				try {
					idl = FromPath(path);
				}
				catch(FileNotFoundException e) {
					err = e;
					if(PathUtil.IsRoot(path)) {
						break;
					}
					
					var parent = PathUtil.FolderPath(PathUtil.CutLastSlash(path));
					if(path == parent || string.IsNullOrEmpty(parent)) {
						break;
					}
					
					path = parent;
					continue;
				}
				catch(Exception e) {
					err = e;
					break;
				}
				return idl;
			}
			if(err == null) {
				err = new FileNotFoundException();
			}
			return null;
		}

		///<summary>
		///Retrieves the name of a file, folder, or directory as a ItemIDList.
		///</summary>
		public string GetDisplayName() {
			return GetDisplayName(SHGDN.NORMAL);
		}
		
		///<summary>
		/// Retrieves parse name of an object relative to its parent folder.
		/// </summary>
		public string GetParseName() {
			return GetDisplayName(SHGDN.INFOLDER | SHGDN.FORPARSING);
		}
		
		/// <summary>
		/// Binds to the parent folder, which also yields the last ID relative to that folder, and
		/// asks the folder for the name in the form that flags choose. The folder is disposed after
		/// the call.
		/// </summary>
		public string GetDisplayName(SHGDN flags) {
			Pin();
			try {
				IntPtr pidlRel;
				using(ShellFolder parent = ShellFolder.BindToParent(pidl, out pidlRel)) {
					return parent.GetDisplayNameOf(pidlRel, flags);
				}
			}
			finally {
				Unpin();
			}
		}
		
		///<summary>
		///Renames an object.
		///</summary>
		public void SetNameOf(IntPtr hwnd, string newName, out ItemIDList idlNew) {
			Pin();
			try {
				IntPtr pidlRel;
				using(ShellFolder parent = ShellFolder.BindToParent(pidl, out pidlRel)) {
					parent.SetNameOf(hwnd, pidlRel, newName, out idlNew);
				}
			}
			finally {
				Unpin();
			}
		}

		///<summary>
		///Retrieves the attributes of an object.
		///</summary>
		public void GetAttributesOf(ref SFGAO flags) {
			Pin();
			try {
				IntPtr pidlRel;
				using(ShellFolder parent = ShellFolder.BindToParent(pidl, out pidlRel)) {
					 parent.GetAttributesOf(pidlRel, ref flags);
				}
			}
			finally {
				Unpin();
			}
		}

		public DropTarget GetDropTarget(IntPtr hwndOwner) {
			Pin();
			try {
				IntPtr pidlRel;
				using(ShellFolder parent = ShellFolder.BindToParent(pidl, out pidlRel)) {
					return parent.GetDropTarget(hwndOwner, pidlRel);
				}
			}
			finally {
				Unpin();
			}
		}

		public System.Windows.Forms.DataObject GetDataObject(IntPtr hwndOwner)
		{
			Pin();
			try {
				IntPtr pidlRel;
				using(ShellFolder parent = ShellFolder.BindToParent(pidl, out pidlRel)) {
					return parent.GetDataObject(hwndOwner, pidlRel);
				}
			}
			finally {
				Unpin();
			}
		}
		
		/// <summary>
		/// A path which has more debugging info.
		/// </summary>
		public string PathForDebug() {
			// Path gives an empty string for items with no file system path, so those fall back to
			// the display name.
			string path = Path();
			if(!string.IsNullOrEmpty(path)) {
				return path;
			}
			return GetDisplayName();
		}
		
		/// <summary>
		/// An actual path to read and write.
		/// </summary>
		public string Path() {
			Pin();
			try {
				return PathPtr(pidl);
			}
			finally {
				Unpin();
			}
		}
		
		//これだけ使う。
		public static string PathPtr(IntPtr pidl) {
			// Every failure, including the not-found case in PathPtrThrow, becomes an empty
			// string.
			try {
				return PathPtrThrow(pidl);
			}
			catch {
				return "";
			}
		}
		
		public static string PathPtrThrow(IntPtr pidl) {
			// The buffer holds 264 characters, and a false result is reported as a file-not-found
			// Win32 error.
			StringBuilder path = new StringBuilder(264);
			bool b = ShellApi.SHGetPathFromIDList(pidl, path);
			if(!b) {
				WinError.ThrowWin32Exception(WinError.ERROR_FILE_NOT_FOUND);
			}
			return path.ToString();
		}
		
		public string RawPath {
			get {
				Pin();
				try {
					return RawPathPtr(pidl);
				}
				finally {
					Unpin();
				}
			}
		}
		
		public static string RawPathPtr(IntPtr pidl) {
			try {
				return RawPathPtrThrow(pidl);
			}
			catch {
				return "";
			}
		}
		
		public static string RawPathPtrThrow(IntPtr pidl) {
			var rawPath = new StringBuilder(264);
			if(!ShellApi.SHGetPathFromIDList(pidl, rawPath)) {
				WinError.ThrowWin32Exception(WinError.ERROR_FILE_NOT_FOUND);
			}
			return rawPath.ToString();
		}

		public string PathForParsing {
			get {
				Pin();
				try {
					return PathForParsingPtr(pidl);
				}
				finally {
					Unpin();
				}
			}
		}
		
		/// <summary>
		/// The name is asked of the desktop folder, so pidl must be a full list from the desktop
		/// root.
		/// </summary>
		public static string PathForParsingPtr(IntPtr pidl) {
			using(ShellFolder desktop = ShellFolder.GetDesktopFolder()) {
				return desktop.GetDisplayNameOf(pidl, SHGDN.FORPARSING);
			}
		}
		
		int GetIconIndex(SHGFI flags) {
			Pin();
			try {
				return SystemImageList.GetIconIndex(pidl, flags);
			}
			finally {
				Unpin();
			}
		}
		
		public int IconIndex() {
			return GetIconIndex(SHGFI.SMALLICON);
		}

		public int OpenIconIndex() {
			return GetIconIndex(SHGFI.SMALLICON | SHGFI.OPENICON);
		}

		public static bool operator ==(ItemIDList a, ItemIDList b) {
			if( (object)a == null && (object)b == null ) {
				return true;
			}
			if( (object)a == null || (object)b == null ) {
				return false;
			}
			return a.Equals(b);
		}
		
		public static bool operator !=(ItemIDList a, ItemIDList b) {
			return !(a == b);
		}

		public bool Equals(ItemIDList idl) {
			Pin();
			idl.Pin();
			try {
				return ShellApiIL.ILIsEqual(pidl, idl.pidl);
			}
			finally {
				Unpin();
				idl.Unpin();
			}
		}
		
		public override bool Equals(object obj) {
			ItemIDList idl = obj as ItemIDList;
			if( idl == null ) {
				return false;
			}
			return Equals(idl);
		}
		
		/// <summary>
		/// Hashes the raw bytes of the list, terminator included as ILGetSize counts it, with MD5,
		/// and takes the first four digest bytes as the hash.
		/// </summary>
		public override int GetHashCode() {
			Pin();
			try {
				int size = (int)ShellApiIL.ILGetSize(pidl);
				byte[] b = new byte[size];
				Marshal.Copy(pidl, b, 0, size);
				return BitConverter.ToInt32((new MD5CryptoServiceProvider()).ComputeHash(b), 0);
			}
			finally {
				Unpin();
			}
		}
		
		public bool IsRoot {
			get {
				Pin();
				try {
					return IsRootPtr(pidl);
				}
				finally {
					Unpin();
				}
			}
		}

		public bool IsRootOrChild {
			get {
				Pin();
				try {
					return IsRootOrChildPtr(pidl);
				}
				finally {
					Unpin();
				}
			}
		}
		
		/// <summary>
		/// Get parent.
		/// </summary>
		public ItemIDList Parent {
			get {
				Pin();
				try {
					return ParentPtr(pidl);
				}finally {
					Unpin();
				}
			}
		}
		
		/// <summary>
		/// The root has no parent. Otherwise a clone loses its last ID and passes to a new
		/// ItemIDList; the clone is freed here if removal fails or anything throws before that
		/// handover.
		/// </summary>
		public static ItemIDList ParentPtr(IntPtr pidl) {
			if(IsRootPtr(pidl)) {
				return null;
			}
			IntPtr cloned = ShellApiIL.ILClone(pidl);
			try {
				if( !ShellApiIL.ILRemoveLastID(cloned) ) {
					ShellApiIL.ILFree(cloned);
					return null;
				}
				return FromPtr(cloned);
			}
			catch {
				ShellApiIL.ILFree(cloned);
				throw;
			}
		}
		
		/// <summary>
		/// Get clone of last ID.
		/// </summary>
		public ItemIDList LastID {
			get {
				Pin();
				try {
					// FindLastID points inside this list's own memory, so it is cloned before
					// wrapping; wrapping it directly would free memory this object still owns.
					return Create(FindLastID(pidl));
				}
				finally {
					Unpin();
				}
			}
		}
		
		/// <summary>
		/// A list begins with the byte count of its first ID, and a count of zero marks the empty
		/// list, which is the desktop root.
		/// </summary>
		public static bool IsRootPtr(IntPtr pidl) {
			ushort a = (ushort)Marshal.ReadInt16( pidl );
			return a == 0;
		}
		
		/// <summary>
		/// True for the empty list and for a list of exactly one ID, whose next ID is the
		/// terminator.
		/// </summary>
		public static bool IsRootOrChildPtr(IntPtr pidl) {
			if(IsRootPtr(pidl)) return true;
			IntPtr next = GetNextPtr(pidl);
			if(IsRootPtr(next)) return true;
			
			return false;
		}
		
		/// <summary>
		/// Determines whether the object is the parent of the given ItemIDList.
		/// </summary>
		public bool IsParent(IntPtr pidlBelow, bool fImmediate) {
			Pin();
			try {
				return IsParent(pidl, pidlBelow, fImmediate);
			}
			finally {
				Unpin();
			}
		}
		
		public static bool IsParent(IntPtr pidlParent, IntPtr pidlBelow, bool fImmediate) {
			return ShellApiIL.ILIsParent(pidlParent, pidlBelow, fImmediate);
		}
		
		public static ItemIDList operator +(ItemIDList a, ItemIDList b) {
			a.Pin();
			b.Pin();
			try {
				// ILCombine builds a new list of a's IDs followed by b's, and both operands keep
				// their own memory.
				return FromPtr(ShellApiIL.ILCombine(a.pidl, b.pidl));
			}
			finally {
				a.Unpin();
				b.Unpin();
			}
		}
		
		/// <summary>
		/// Retrieve the folder in the computer namespace specified by nFolder.
		/// </summary>
		public static ItemIDList CreateSpecialFolder(IntPtr hwndOwner, CSIDL nFolder) {
			IntPtr pidl;
			int hr = ShellApi.SHGetFolderLocation(hwndOwner, (int)nFolder, IntPtr.Zero, 0, out pidl);
			
			if( hr < 0 ) {
				Marshal.ThrowExceptionForHR(hr);
			}
			return FromPtr(pidl);
		}
		
		public static ItemIDList CreateDesktop(IntPtr hwndOwner) {
			return CreateSpecialFolder(hwndOwner, CSIDL.DESKTOP);
		}
		
		public static ItemIDList CreateDesktop(IntPtr hwndOwner, out Exception err) {
			try {
				err = null;
				return CreateSpecialFolder(hwndOwner, CSIDL.DESKTOP);
			}
			catch(Exception e){
				err = e;
				return null;
			}
		}
		
		/// <summary>
		/// The result points inside idlChild's memory, or is zero when this list is not its
		/// ancestor, so it is valid only while idlChild stays alive.
		/// </summary>
		public IntPtr FindChild(ItemIDList idlChild) {
			idlChild.Pin();
			try {
				return FindChild(idlChild.pidl);
			}
			finally {
				idlChild.Unpin();
			}
		}

		public IntPtr FindChild(IntPtr pidlChild) {
			Pin();
			try {
				return ShellApiIL.ILFindChild(pidl, pidlChild);
			}
			finally {
				Unpin();
			}
		}
		
		public static IntPtr GetNextPtr(IntPtr pidl) {
			return ShellApiIL.ILGetNext(pidl);
		}
		
		public static IntPtr FindLastID(IntPtr pidl) {
			return ShellApiIL.ILFindLastID(pidl);
		}
		
		///<summary>
		///Pump to avoid GC operation.
		///</summary>
		public void Pin() {
			// Pin and Unpin bracket each native use of pidl. The Unpin call after the native call
			// keeps this object reachable until then, so the finalizer cannot free pidl during the
			// call.
			++pinCount;
		}

		///<summary>
		///Unpin
		///</summary>
		public void Unpin() {
			--pinCount;
		}
		
		/// <summary>
		/// Raw pointer still owned by this object, and invalid once the object is finalized.
		/// </summary>
		public IntPtr Ptr{ get{ return pidl; } }
		
		/// <summary>
		/// Calls to this method are removed unless DEBUG_LOG is defined.
		/// </summary>
		[Conditional("DEBUG_LOG")]
		protected void DebugLog(string title, IntPtr pidl, int count) {
			Log.Puts(title+": "+pidl+" : "+DebugUtil.CallStackLine(count));
		}
		
		protected int pinCount = 0;
		protected IntPtr pidl = IntPtr.Zero;
	}
}
