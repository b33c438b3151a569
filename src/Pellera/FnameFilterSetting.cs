/*
 * Saved lists of named regular-expression filename filters, one for files and a folder variant,
 * each held in a process-wide singleton. Push checks that the name is not empty and not a
 * duplicate and that the regex compiles, and only then adds the filter; the same checks serve edit
 * controls by reporting against a Control. The list also feeds menu items whose Tag is the filter,
 * and it is saved to and loaded from a config file per class, with built-in defaults when loading
 * fails.
 */
namespace Pellera {
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using BELLERO;


public class FnameFilterSetting : BaseSettings
{
    static private FnameFilterSetting singleton = new FnameFilterSetting();

    static public FnameFilterSetting Get {
        get {
            return singleton;
        }
    }
    

    
    public List<NamedRegex> Items = new List<NamedRegex>();

    
    public FnameFilterSetting()
    {
    }

    /// <summary>
    /// Builds a new instance rather than changing this one; LoadSettings copies it in through
    /// SetValues.
    /// </summary>
    public virtual FnameFilterSetting CreateDefault()
    {
        FnameFilterSetting o = new FnameFilterSetting();
        
        o.Push(Properties.Resources.StringRawFilesName,
               Properties.Resources.StringRawFilesRegex);

        return o;
    }

    public void SetValues(FnameFilterSetting x)
    {
        // Replaces Items with the list produced by CollUtil.DeepCopy from the other instance.
        Items = CollUtil.DeepCopy<NamedRegex>(x.Items);
    }

    public virtual FnameFilterSetting Clone()
    {
        FnameFilterSetting o = new FnameFilterSetting();
        o.SetValues(this);
        return o;
    }

    /// <summary>
    /// Comparison follows order, so the same filters in a different order compare unequal.
    /// </summary>
    public bool Equals(FnameFilterSetting x)
    {
        if (Items.Count != x.Items.Count) {
            return false;
        }
        for (int i = 0; i < Items.Count; i++) {
            if (!Items[i].Equals(x.Items[i])) {
                return false;
            }
        }
        return true;
    }

    public void Push(string name, string regex)
    {
        Push(new NamedRegex(name, regex));
    }
    public void Push(NamedRegex filter)
    {
        // Validation runs before the add, so a failed check leaves Items unchanged.
        Check(filter);
        Items.Add(filter);
    }

    public void Check(NamedRegex filter)
    {
        // Index -1 matches no position, so the name must differ from every filter already in the
        // list.
        CheckName(filter.Name, -1, null);
        CheckRegex(filter.Regex, null);
    }

    /// <summary>
    /// index leaves out the filter being edited from the duplicate test, so keeping an item's own
    /// name passes.
    /// </summary>
    public void CheckName(string name, int index, Control ctrl)
    {
        if (string.IsNullOrEmpty(name)) {
            ControlException.Throw(ctrl,
                Properties.Resources.StringErrFilterNameEmpty);
        }
        for (int i = 0; i < Items.Count; i++) {
            // A duplicate raises a plain Exception, without going through ctrl.
            if ((i != index) && (name == Items[i].Name)) {
                throw new Exception(
                    Properties.Resources.StringErrFilterNameExists);
            }
        }
    }
    
    public void CheckRegex(string regex, Control ctrl)
    {
        if (string.IsNullOrEmpty(regex)) {
            ControlException.Throw(ctrl,
                Properties.Resources.StringErrFilterRegexEmpty);
        }
        // Compiles the pattern in a throwaway NamedRegex. A parse failure is raised again with the
        // error message and the pattern formatted into the resource text, and the original
        // exception is passed along.
        try {
            NamedRegex o = new NamedRegex("", regex);
            o.CacheRegex();
        } catch (Exception e) {
            string es = string.Format(
                Properties.Resources.StringErrFilterRegexInvalid,
                    e.Message, regex);
            ControlException.Throw(ctrl, es, e);
        }
    }



    /// <summary>
    /// Makes one menu item per filter, checked when the filter is in use; the Tag holds the filter
    /// itself, and RemoveMenuItems depends on that.
    /// </summary>
    public ToolStripMenuItem[] CreateMenuItems()
    {
        int count = Items.Count;
        ToolStripMenuItem[] a = new ToolStripMenuItem[count];
        for (int i = 0; i < count; i++) {
            a[i] = new ToolStripMenuItem();
            a[i].Size = new Size(241, 22);
            a[i].Text = Items[i].Name;
            a[i].Tag = Items[i];
            a[i].Checked = Items[i].Use;
        }
        return a;
    }
    
    /// <summary>
    /// Removes every item tagged with a NamedRegex. i moves on only when nothing was removed,
    /// because RemoveAt shifts the next item into slot i.
    /// </summary>
    static public void RemoveMenuItems(ToolStripItemCollection items)
    {
        int i = 0;
        while (i < items.Count) {
            if (items[i].Tag is NamedRegex) {
                items.RemoveAt(i);
            }
            else {
                i++;
            }
        }
    }
    

    
    override public string _Filename
    {
        get {
            return "FnameFilter.config";
        }
    }

    /// <summary>
    /// Throws InvalidCastException if x is not a FnameFilterSetting.
    /// </summary>
    override public void SetValues(BaseSettings x) {
        SetValues((FnameFilterSetting)x);
    }

    /// <summary>
    /// Errors are shown in a FormError dialog owned by owner and are not passed on.
    /// </summary>
    public void SaveSettings(IWin32Window owner)
    {
        try {
            SaveSettings(this);
        }
        catch (Exception e) {
            new FormError().ShowDialog(owner, "", e);
        }
    }
    public bool LoadSettings(IWin32Window owner)
    {
        bool r = false;
        try {
            r = LoadSettings(this);
        }
        catch (Exception e) {
            new FormError().ShowDialog(owner, "", e);
        }
        // A false result and an exception both leave r false, so the defaults are installed in
        // either case.
        if (!r) {
            SetValues(CreateDefault());
        }
        return r;
    }
}


public class FolderFnameFilterSetting : FnameFilterSetting
{
    static private FolderFnameFilterSetting singleton
                                    = new FolderFnameFilterSetting();
    
    /// <summary>
    /// new hides the base Get, so FnameFilterSetting.Get and FolderFnameFilterSetting.Get return
    /// separate singletons.
    /// </summary>
    static public new FolderFnameFilterSetting Get {
        get {
            return singleton;
        }
    }

    
    public FolderFnameFilterSetting()
    {
    }
    
    public override FnameFilterSetting CreateDefault()
    {
        FolderFnameFilterSetting o
                    = new FolderFnameFilterSetting();

        o.Push(Properties.Resources.StringFolderFnameFilterName,
               Properties.Resources.StringFolderFnameFilterRegex);

        return o;
    }

    public override FnameFilterSetting Clone()
    {
        FolderFnameFilterSetting o
                    = new FolderFnameFilterSetting();
        o.SetValues(this);
        return o;
    }
    

    public override string _Filename
    {
        get {
            return "FolderFnameFilter.config";
        }
    }

    /// <summary>
    /// These hide the base methods rather than override them, so which one runs depends on the
    /// static type of the reference.
    /// </summary>
    new public void SaveSettings(IWin32Window owner)
    {
        try {
            SaveSettings(this);
        }
        catch (Exception e) {
            new FormError().ShowDialog(owner, "", e);
        }
    }
    new public bool LoadSettings(IWin32Window owner)
    {
        bool r = false;
        try {
            r = LoadSettings(this);
        }
        catch (Exception e) {
            new FormError().ShowDialog(owner, "", e);
        }
        if (!r) {
            // Only the folder variant clears FolderFirstFiles before falling back to the defaults.
            FolderFirstFiles.Get.Clear();
            SetValues(CreateDefault());
        }
        return r;
    }
}


}
