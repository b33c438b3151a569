/*
 * Wraps one IShellFolder COM object, held in p, and turns its HRESULT results into exceptions or
 * plain values. Each overload taking an ItemIDList pins it, calls the IntPtr overload with its
 * pointer, and unpins it in a finally block, so the pointer is valid only during that call. Static
 * factories get the desktop folder or bind to the parent of an absolute ID list through
 * SHBindToParent, and BindToObject descends into a child. Each of these returns a new ShellFolder
 * that the caller disposes. Name lookups try ParseDisplayName first and fall back to enumerating
 * the folder's items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace BELLERO
{
	// Provides an interface to the IShellFolder
	// interface, which is the primary tool for
	// enumerating objects in the system.
	public class ShellFolder : System.IDisposable
	{
		//--------------------------------------
		// IDisposable

		public void Dispose()
		{
			// Gives up the wrapped IShellFolder reference through ComUtil.Release.
			ComUtil.Release(ref p);
		}

		//--------------------------------------
		// Interface

		public int CompareIDs(ItemIDList idl1, ItemIDList idl2)
		{
			// Both ID lists stay pinned until the compare returns, since only their raw pointers
			// are passed on.
			idl1.Pin();
			idl2.Pin();
			try {
				return CompareIDs(idl1.Ptr, idl2.Ptr);
			}
			finally {
				idl1.Unpin();
				idl2.Unpin();
			}
		}

		public int CompareIDs(IntPtr pidl1, IntPtr pidl2)
		{
			bool root1 = ItemIDList.IsRootPtr(pidl1);
			bool root2 = ItemIDList.IsRootPtr(pidl2);
			// Root ID lists sort before all others and compare equal to each other, without
			// calling the folder.
			if (root1) {
				return root2 ? 0 : -1;
			}
			else {
				if (root2) {
					return 1;
				}
			}
			int hr = p.CompareIDs(IntPtr.Zero, pidl1, pidl2);
			// A failing HRESULT is reported as equal rather than thrown.
			if (hr < 0) {
				return 0;
			}
			short code = ShellApi.GetHResultCode(hr);
			// The code taken from the result is reduced to its sign: 3 gives 1, -2 gives -1, 0
			// gives 0.
			if (code > 0) {
				return 1;
			}
			if (code < 0) {
				return -1;
			}
			return code;
		}

		public ItemIDList ParseDisplayName(
			IntPtr hwnd,
			string name, ref SFGAO flags)
		{
			// instead of using BindCtx, pass null.
			uint unused = 0;
			IntPtr ptrPidl;
			// flags is in and out, carrying the attributes asked for and receiving their values;
			// any nonzero result becomes a FileNotFoundException with the COM error as inner
			// exception.
			int hr = p.ParseDisplayName(hwnd, IntPtr.Zero, name, ref unused, out ptrPidl, ref flags);
			if (hr != 0) {
				throw new FileNotFoundException(
					string.Format(Properties.Resources.StringErrParseDisplayName, name),
					Marshal.GetExceptionForHR(hr));
			}
			return ItemIDList.FromPtr(ptrPidl);
		}

		public ItemIDList ParseOrFindDisplayName(
			IntPtr hwnd, string name, SHGDN parseFlags)
		{
			// try to parse (if path, UNC or URL)
			SFGAO flags = 0;
			uint unused = 0;
			IntPtr ptrPidl;
			int hr = p.ParseDisplayName(
				hwnd, IntPtr.Zero, name, ref unused, out ptrPidl, ref flags);
			// Only S_OK counts as parsed; any other result, including other success codes, falls
			// back to a search by display name.
			if (hr == ShellApi.S_OK) {
				return ItemIDList.FromPtr(ptrPidl);
			}
			return FindDisplayName(hwnd, name, parseFlags);
		}

		public ItemIDList FindDisplayName(IntPtr hwnd, string name) {
			return FindDisplayName(hwnd, name, SHGDN.NORMAL);
		}

		public ItemIDList FindDisplayName(IntPtr hwnd, string name, SHGDN flags) {
			return FindDisplayName(hwnd, name, flags,
				SHCONTF.FOLDERS | SHCONTF.NONFOLDERS | SHCONTF.INCLUDEHIDDEN);
		}

		public ItemIDList FindDisplayName(
			IntPtr hwnd, string name, SHGDN parseFlags, SHCONTF enumFlags)
		{
			// Visits items in enumeration order, hidden ones included by default, and returns the
			// first whose display name under the given flags equals name exactly with ordinal,
			// case-sensitive comparison, or null when none does; the using block disposes the
			// enumerator on every exit.
			using (EnumIDList enumerator = EnumObjects(hwnd, enumFlags)) {
				while (true) {
					ItemIDList entry = enumerator.Next();
					if (entry == null) {
						break;
					}
					string fname = GetDisplayNameOf(entry, parseFlags);
					if (fname == name) {
						return entry;
					}
				}
			}
			return null;
		}
		
		public void GetAttributesOf(ItemIDList idlRelative, ref SFGAO flags)
		{
			idlRelative.Pin();
			try {
				GetAttributesOf(idlRelative.Ptr, ref flags);
			}
			finally {
				idlRelative.Unpin();
			}
		}

		public void GetAttributesOf(IntPtr pidlRelative, ref SFGAO flags)
		{
			IntPtr[] pidls = { pidlRelative };
			// Queries a single item; flags carries the requested bits in and the results out, and
			// any nonzero HRESULT is thrown.
			int hr = p.GetAttributesOf(1, pidls, ref flags);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
		}

		// idlRelative is assumed to be parent-relative
		public string GetDisplayNameOf(ItemIDList idlRelative)
		{
			idlRelative.Pin();
			try {
				return GetDisplayNameOf(idlRelative.Ptr);
			}
			finally {
				idlRelative.Unpin();
			}
		}

		// idlRelative is assumed to be parent-relative
		public string GetDisplayNameOf(IntPtr pidlRelative) {
			return GetDisplayNameOf(pidlRelative, SHGDN.NORMAL);
		}

		// idlRelative is assumed to be parent-relative
		public string GetDisplayNameOf(ItemIDList idlRelative, SHGDN flags)
		{
			idlRelative.Pin();
			try {
				return GetDisplayNameOf(idlRelative.Ptr, flags);
			}
			finally {
				idlRelative.Unpin();
			}
		}

		// idlRelative is assumed to be parent-relative
		public string GetDisplayNameOf(IntPtr pidlRelative, SHGDN flags)
		{
			// A STRRET buffer asking for a wide string is allocated; this method frees it only
			// when the call fails, before rethrowing, and on success hands it with the item's
			// pointer to StrRetToString.
			IntPtr ptrStrRet = ShellApi.AllocStrRet(STRRET_TYPE.WSTR);
			try {
				int hr = p.GetDisplayNameOf(pidlRelative, flags, ptrStrRet);
				if (hr != 0) {
					throw new FileNotFoundException(
						Properties.Resources.StringErrGetDisplayNameOf,
						Marshal.GetExceptionForHR(hr));
				}
			}
			catch {
				Marshal.FreeCoTaskMem(ptrStrRet);
				throw;
			}
			return ShellApi.StrRetToString(ptrStrRet, pidlRelative);
		}

		// idlRelative is assumed to be parent-relative
		public void SetNameOf(IntPtr hwnd,
			IntPtr pidlRelative, string newName, out ItemIDList idlNew)
		{
			// Uses the in-folder, editing form of the name.
			SHGDN SetNameFlags = SHGDN.FOREDITING | SHGDN.INFOLDER;
			SetNameOf(hwnd, pidlRelative, newName, SetNameFlags, out idlNew);
		}

		// flags = SHGDN.FOREDITING | SHGDN.INFOLDER
		// idlRelative is assumed to be parent-relative
		public void SetNameOf(IntPtr hwnd,
			IntPtr pidlRelative, string newName, SHGDN flags, out ItemIDList idlNew)
		{
			IntPtr ptrPidl;
			int hr = p.SetNameOf(hwnd, pidlRelative, newName, flags, out ptrPidl);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
			// The folder returns the renamed item's new ID list, which is wrapped and handed back.
			idlNew = ItemIDList.FromPtr(ptrPidl);
		}

		public void GetUIObjectOf(IntPtr hwnd, List<ItemIDList> idls, Guid riid, out IntPtr ptr)
		{
			// All lists are pinned before their pointers are gathered, so every pointer in the
			// array stays valid for the whole call.
			foreach (var idl in idls) {
				idl.Pin();
			}
			try {
				int count = idls.Count;
				IntPtr[] pidls = new IntPtr[count];
				for (int i = 0; i < count; ++i) {
					pidls[i] = idls[i].Ptr;
				}
				GetUIObjectOf(hwnd, pidls, riid, out ptr);
			}
			finally {
				foreach (var idl in idls) {
					idl.Unpin();
				}
			}
		}

		public void GetUIObjectOf(IntPtr hwnd, IntPtr pidl, Guid riid, out IntPtr ptr)
		{
			IntPtr[] pidls = { pidl };
			GetUIObjectOf(hwnd, pidls, riid, out ptr);
		}
		
		public void GetUIObjectOf(IntPtr hwnd, IntPtr[] pidls, Guid riid, out IntPtr ptr)
		{
			uint unused = 0;
			// The count passed is the array length; the reserved in/out argument starts at zero.
			int hr = p.GetUIObjectOf(hwnd, (uint)pidls.Length, pidls, riid, ref unused, out ptr);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
		}

		public DropTarget GetDropTarget(IntPtr hwnd, IntPtr pidl)
		{
			IntPtr ptr;
			GetUIObjectOf(hwnd, pidl, ShellGUIDs.IID_IDropTarget, out ptr);
			// The raw interface pointer becomes a managed IDropTarget; a null result yields null
			// instead of a wrapper.
			var obj = (IDropTarget)Marshal.GetTypedObjectForIUnknown(ptr, typeof(IDropTarget));
			if (obj == null) {
				return null;
			}
			return new DropTarget(obj);
		}

		public DataObject GetDataObject(IntPtr hwnd, List<ItemIDList> idls)
		{
			IntPtr ptr;
			GetUIObjectOf(hwnd, idls, ShellGUIDs.IID_IDataObject, out ptr);
			var obj = (System.Runtime.InteropServices.ComTypes.IDataObject)Marshal.GetTypedObjectForIUnknown(ptr, typeof(System.Runtime.InteropServices.ComTypes.IDataObject));
			if (obj == null) {
				return null;
			}
			return new DataObject(obj);
		}

		public DataObject GetDataObject(IntPtr hwnd, IntPtr pidl)
		{
			IntPtr ptr;
			GetUIObjectOf(hwnd, pidl, ShellGUIDs.IID_IDataObject, out ptr);
			var obj = (System.Runtime.InteropServices.ComTypes.IDataObject)Marshal.GetTypedObjectForIUnknown(ptr, typeof(System.Runtime.InteropServices.ComTypes.IDataObject));
			if (obj == null) {
				return null;
			}
			return new DataObject(obj);
		}

		public EnumIDList EnumObjects(IntPtr hwnd, SHCONTF flags)
		{
			IEnumIDList ppEnumIDList;
			int hr = p.EnumObjects(hwnd, (int)flags, out ppEnumIDList);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
			return new EnumIDList(ppEnumIDList);
		}
		
		public ShellFolder BindToObject(ItemIDList idlRelative) {
			idlRelative.Pin();
			try {
				return BindToObject(idlRelative.Ptr);
			}
			finally {
				idlRelative.Unpin();
			}
		}
		
		public ShellFolder BindToObject(IntPtr pidlRelative)
		{
			IShellFolder ppshf;
			// No bind context is passed; the child is requested as IShellFolder and wrapped in a
			// new ShellFolder owned by the caller.
			int hr = p.BindToObject(
				pidlRelative, IntPtr.Zero, ShellGUIDs.IID_IShellFolder, out ppshf);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
			return new ShellFolder(ppshf);
		}

		//--------------------------------------

		public static ShellFolder GetDesktopFolder()
		{
			IShellFolder ppshf;
			int hr = ShellApi.SHGetDesktopFolder(out ppshf);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
			return new ShellFolder(ppshf);
		}
		
		public static ShellFolder FromIDList(ItemIDList idl)
		{
			idl.Pin();
			try {
				return FromIDList(idl.Ptr);
			}
			finally {
				idl.Unpin();
			}
		}

		/// <summary>
		/// raw pointer version, because borrow issue is difficult.
		/// </summary>
		protected static ShellFolder FromIDList(IntPtr pidl) {
			IntPtr pidlRelative;
			ShellFolder parent = BindToParent(pidl, out pidlRelative);
			// For the root ID list the parent is the folder itself and is returned undisposed;
			// otherwise the using block disposes the parent after the child is bound.
			if (ItemIDList.IsRootPtr(pidl)) {
				return parent;
			}
			using (parent) {
				// SHBindToParent sets pidlRelative to point inside pidl, so pidl must stay valid
				// until this bind returns; the ItemIDList overload keeps it pinned until then.
				return parent.BindToObject(pidlRelative);
			}
		}
		
		/// <summary>
		/// raw pointer version, because borrow issue is difficult.
		/// </summary>
		protected static ShellFolder BindToParent(IntPtr pidl) {
			IntPtr pidlRelative;
			// The relative pointer is discarded; only the parent folder is returned.
			return BindToParent(pidl, out pidlRelative);
		}

		//--------------------------------------
		// ShellFolder.BindToParent

		public static ShellFolder BindToParent(ItemIDList idl, out IntPtr pidlRelative) {
			idl.Pin();
			try {
				return BindToParent(idl.Ptr, out pidlRelative);
			}
			finally {
				idl.Unpin();
			}
		}
		
		public static ShellFolder BindToParent(IntPtr pidl, out IntPtr pidlRelative)
		{
			IShellFolder parent;
			// pidl must be absolute from the desktop; the parent is requested as IShellFolder, and
			// any failure throws.
			int hr = ShellApi.SHBindToParent(
				pidl, ShellGUIDs.IID_IShellFolder, out parent, out pidlRelative);
			if (hr != 0) {
				Marshal.ThrowExceptionForHR(hr);
			}
			return new ShellFolder(parent);
		}

		/// <summary>
		/// Calls to this method are dropped unless BIND_LOG is defined.
		/// </summary>
		[System.Diagnostics.Conditional("BIND_LOG")]
		protected static void BindLog(Exception e) {
			Log.Puts(e);
		}

		//---------------------------------------

		public static ApartmentState ApartmentStateFor() {
			// Only the major version number is checked, so every release reporting 6 or higher
			// gets STA.
			OperatingSystem os = Environment.OSVersion;
			// Windows Vista and Windows 7 need STA.
			if (os.Version.Major >= 6) {
				return ApartmentState.STA;
			}
			// Windows XP or before
			return ApartmentState.MTA;
		}

		//---------------------------------------

		private IShellFolder p;

		/// <summary>
		/// The given interface is stored as is and released on Dispose.
		/// </summary>
		public ShellFolder(IShellFolder p) {
			this.p = p;
		}
	}

}
