/*
 * Reads and writes the shell's preferred drop effect, which is a DragDropEffects mask stored as
 * one uint in an HGLOBAL under a registered clipboard format. GetPreferredDropEffect reads that
 * mask through the COM interface of the current clipboard data object. SetPreferredDropEffect
 * allocates global memory holding the mask and attaches it to a WinForms DataObject. Both methods
 * register the format themselves and build the same FORMATETC, so the reader and the writer agree
 * on format, aspect and medium type.
 */
using System;
using System.Windows.Forms;
using Print = System.Console;
using System.Runtime.InteropServices.ComTypes;
using BELLERO.Properties;


namespace BELLERO {
    /// <summary>
    /// Name should be enough.
    /// </summary>
    public class ClipboardUtil {
        /// <summary>
        /// Name should be enough.
        /// </summary>
        public static DragDropEffects GetPreferredDropEffect() {
            // 確かめ方 windows check box
            uint cf = WinApi.RegisterClipboardFormat(CFSTR.PREFERREDDROPEFFECT);
            // RegisterClipboardFormat returns zero on failure, and the same name always maps to
            // the same id, so each method can register the format on its own.
            if (cf == 0) {
                WinError.ThrowWin32Exception();
            }
            // The COM interface is needed because only it offers GetData with an explicit
            // FORMATETC.
            System.Runtime.InteropServices.ComTypes.IDataObject dataobj = Clipboard.GetDataObject() as System.Runtime.InteropServices.ComTypes.IDataObject;
            if (dataobj == null) {
                throw new CastException(Properties.Resources.StringErrGetIDataObject);
            }
            FORMATETC format;
            format.cfFormat = (short)cf;
            format.ptd = IntPtr.Zero;
            format.dwAspect = DVASPECT.DVASPECT_CONTENT;
            // lindex -1 asks for all of the data rather than a single item.
            format.lindex = -1;
            format.tymed = TYMED.TYMED_HGLOBAL;
            STGMEDIUM medium;
            // If the clipboard does not carry the format, GetData throws, and that absence is
            // reported as Copy.
            try {
                dataobj.GetData(ref format, out medium);
            } catch {
                return DragDropEffects.Copy;
            }
            GlobalLocker locker = new GlobalLocker();
            IntPtr p;
            // The locker is disposed as the block ends, which includes the return below.
            using (locker) {
                p = locker.Lock(medium.unionmember);
                if (p == IntPtr.Zero) {
                    WinError.ThrowWin32Exception();
                }
                uint mask = Memory.ReadUint(p);
                // The stored bits are cast as they are: a stored 2 gives Move, and a stored 5
                // gives Copy and Link together.
                return (DragDropEffects)mask;
            }
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/bb776902.aspx
        /// DROPEFFECT_LINK がドラッグして使われることはなくても、クリップボード経由で使われることはある。
        /// <p>Info: https://www.google.co.jp/search?hl=ja&q=File%20Explorer%20shortcut%20cut%20paste%20change%20to%20move&gws_rd=ssl</p>
        /// </remarks>
        public static void SetPreferredDropEffect(DataObject data
          , DragDropEffects effects) {
            uint cf = WinApi.RegisterClipboardFormat(CFSTR.PREFERREDDROPEFFECT);
            if (cf == 0) {
                WinError.ThrowWin32Exception();
            }
            using (GlobalMemory mem = new GlobalMemory()) {
                mem.AllocUint((uint)effects);

                FORMATETC format;
                format.cfFormat = (short)cf;
                format.ptd = IntPtr.Zero;
                format.dwAspect = DVASPECT.DVASPECT_CONTENT;
                format.lindex = -1;
                format.tymed = TYMED.TYMED_HGLOBAL;
                STGMEDIUM medium;
                medium.tymed = TYMED.TYMED_HGLOBAL;
                // The medium refers to the global handle directly, so the uint written by
                // AllocUint is what the data object receives.
                medium.unionmember = mem.Handle;
                medium.pUnkForRelease = null;

                System.Runtime.InteropServices.ComTypes.IDataObject idata = data as System.Runtime.InteropServices.ComTypes.IDataObject;
                if (idata == null) {
                    throw new CastException(Resources
                      .StringErrGetIDataObject);
                }
                // With fRelease set to true, the data object takes responsibility for releasing
                // the medium.
                idata.SetData(ref format, ref medium, true);

                // Detach runs only after SetData has returned, so if SetData throws, the handle is
                // still attached to mem when the using block disposes it.
                mem.Detach();
            }
        }
    }
}
