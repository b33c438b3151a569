/*
 * Wraps a raw window handle as an IWin32Window with value equality on the handle. It adds WinApi
 * helpers for focus and for walking up through parent windows. Parent and GetTopLevelFrame climb
 * with GetParent, and IsOrChild uses that climb to test ancestry.
 */
namespace BELLERO {

using System.Windows.Forms;


public class Win32Window : System.Windows.Forms.IWin32Window {
    private System.IntPtr _hwnd;
    
    public Win32Window(System.IntPtr handle) {
        _hwnd = handle;
    }
    
    public System.IntPtr Handle {
        get {
            return _hwnd;
        }
    }
    
    public override bool Equals(object obj) {
        Win32Window other = obj as Win32Window;
        if (other == null) {
            return false;
        }
        
        // Defers to the typed overload, so two wrappers are equal exactly when their handles
        // match.
        return Equals(other);
    }
    
    public bool Equals(Win32Window x)
    {
        return _hwnd == x._hwnd;
    }
    
    public override int GetHashCode() {
        return _hwnd.GetHashCode();
    }
    
    public override string ToString() {
        return "hwnd: 0x" + _hwnd.ToString("x8");
    }
    
    public static Win32Window FromHandle(System.IntPtr handle) {
        return new Win32Window(handle);
    }
    
    
    public static Win32Window GetFocus() {
        return new Win32Window(WinApi.GetFocus());
    }
    
    public void SetFocus() {
        WinApi.SetFocus(_hwnd);
    }

    public Win32Window Parent {
        get {
            // A zero handle is its own parent, so GetParent is never called on zero.
            if (_hwnd == System.IntPtr.Zero) {
                return this;
            }
            return FromHandle(WinApi.GetParent(_hwnd));
        }
    }
    
    /// <summary>
    /// Follows GetParent until it returns zero and keeps the last nonzero handle; a zero start
    /// gives a zero wrapper.
    /// </summary>
    public Win32Window GetTopLevelFrame() {
        System.IntPtr r = _hwnd;
        System.IntPtr t = _hwnd;
        while (t != System.IntPtr.Zero) {
            r = t;
            t = WinApi.GetParent(r);
        }
        return new Win32Window(r);
    }

    /// <summary>
    /// Climbs from child until a zero handle and returns true on reaching this window. If nothing
    /// matched, a zero-handle instance still answers true, so it counts as an ancestor of every
    /// window.
    /// </summary>
    public bool IsOrChild(Win32Window child)
    {
        for (; child.IsHandle; child = child.Parent) {
            if (child.Equals(this)) {
                return true;
            }
        }
        return _hwnd == System.IntPtr.Zero;
    }
    
    public bool IsHandle {
        get {
            return _hwnd != System.IntPtr.Zero;
        }
    }
}


}
