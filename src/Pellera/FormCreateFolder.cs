/*
 * Small dialog that asks for a folder name, filled in from FolderName and written back there on
 * OK. On load it places itself near LocationNode in its tree view, or centred over
 * LocationControl. TextChanged disables OK whenever the text becomes empty. The ShowDialog
 * overloads hold a ModalCounter reference while the dialog is open, and EtcRenderer, for one,
 * reads that count.
 */
namespace Pellera {

using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;


internal class FormCreateFolder : Form
{
    private System.ComponentModel.IContainer components = null;
    private TextBox textBox;
    private Button buttonOK;
    private Button buttonCancel;

    public string FolderName = "";
    public Control LocationControl = null;
    public TreeNode LocationNode = null;

    
    public FormCreateFolder()
    {
        InitializeComponent();
        FontUtil.ChangeFontUseAscent(this,
            FontPool.Get.GetFont(Font.SizeInPoints));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources
            = new System.ComponentModel.ComponentResourceManager(
                    typeof(FormCreateFolder));
        textBox = new TextBox();
        buttonOK = new Button();
        buttonCancel = new Button();
        SuspendLayout();

        resources.ApplyResources(textBox, "textBox");
        textBox.Name = "textBox";
        textBox.TextChanged += new EventHandler(textBox_TextChanged);

        resources.ApplyResources(buttonOK, "buttonOK");
        buttonOK.Name = "buttonOK";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += new EventHandler(buttonOK_Click);

        resources.ApplyResources(buttonCancel, "buttonCancel");
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Name = "buttonCancel";
        buttonCancel.UseVisualStyleBackColor = true;

        AcceptButton = buttonOK;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        Controls.Add(buttonCancel);
        Controls.Add(buttonOK);
        Controls.Add(textBox);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormCreateFolder";
        ShowInTaskbar = false;
        Load += new EventHandler(FormCreateFolder_Load);
        ResumeLayout(false);
        PerformLayout();
    }


    public new DialogResult ShowDialog()
    {
        using (new ReferenceCounter(ModalCounter.Get)) {
            return base.ShowDialog();
        }
    }
    
    public new DialogResult ShowDialog(IWin32Window owner)
    {
        using (new ReferenceCounter(ModalCounter.Get)) {
            return base.ShowDialog(owner);
        }
    }

    /// <summary>
    /// Centres across the whole client area of the tree view, not on the node.
    /// </summary>
    private int CalcX(Rectangle screen, Size size, TreeNode node)
    {
        TreeView tree = node.TreeView;
        Rectangle r = tree.RectangleToScreen(tree.ClientRectangle);
        return SizeUtil.CenteringBounds(r, size, screen).X;
    }
        
    /// <summary>
    /// Tries, in order: just above the node; for a childless node, just below it or else the screen
    /// top; otherwise below its last child; failing that, the middle of the screen. E.g. a node at
    /// y=40 on a screen starting at 0 leaves too little room above a 120-high dialog, so the dialog
    /// goes below.
    /// </summary>
    private int CalcY(Rectangle screen, Size size, TreeNode node)
    {
        TreeView tree = node.TreeView;
        Rectangle r = tree.RectangleToScreen(node.Bounds);
        if ((r.Y - screen.Y) >= size.Height) {
            return r.Y - size.Height;
        }
        
        if (node.LastNode == null) {
            if ((screen.Bottom - r.Bottom) >= size.Height) {
                return r.Bottom;
            }
            return screen.Y;
        }
        
        Rectangle r2 = tree.RectangleToScreen(node.LastNode.Bounds);
        if ((screen.Bottom - r2.Bottom) >= size.Height) {
            return r2.Bottom;
        }
    
        return screen.Y + (screen.Height / 2);
    }
    
    private Point CalcLocation(Size size, TreeNode node)
    {
        // A node not attached to a tree view has no place on screen, so LocationControl is used
        // instead.
        if (node.TreeView == null) {
            return CalcLocation(size, LocationControl);
        }
        
        Screen s = Screen.FromControl(node.TreeView);
        return new Point(CalcX(s.Bounds, size, node),
                         CalcY(s.Bounds, size, node));
    }

    /// <summary>
    /// Centres the dialog on the control's client area, kept within the screen by
    /// SizeUtil.CenteringBounds.
    /// </summary>
    private Point CalcLocation(Size size, Control control)
    {
        Screen s = Screen.FromControl(control);
        Rectangle r = control.RectangleToScreen(control.ClientRectangle);

        return SizeUtil.CenteringBounds(r, size, s.Bounds);
    }
    
    
    private void FormCreateFolder_Load(object sender, EventArgs e) {
        textBox.Text = FolderName;
        
        Size size = Size;
        // LocationNode takes precedence over LocationControl; with neither set, the designer's
        // location stays.
        if (LocationNode != null) {
            Location = CalcLocation(size, LocationNode);
            return;
        }
        if (LocationControl != null) {
            Location = CalcLocation(size, LocationControl);
        }
    }
    
    private void CloseDialog(DialogResult result)
    {
        DialogResult = result;
        Close();
    }

    /// <summary>
    /// The text is copied back before closing, so callers can read it after ShowDialog returns.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e) {
        FolderName = textBox.Text;
        CloseDialog(DialogResult.OK);
    }

    private void textBox_TextChanged(object sender, EventArgs e) {
        buttonOK.Enabled = !string.IsNullOrEmpty(textBox.Text);
    }
}


}
