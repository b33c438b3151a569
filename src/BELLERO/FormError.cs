/*
 * Shows an error dialog with a message, optionally followed by an exception's message, beside the
 * system error icon. The dialog resizes itself to the text before it is shown modally. Every
 * ShowDialog overload ends in one that holds a ReferenceCounter on ModalCounter.Get while the
 * modal loop runs. The copy button puts the product name, the version, the message and the full
 * exception text on the clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace BELLERO {
public class FormError : Form {
    public string Str = null;
    public Exception Err = null;
    IContainer components = null;
    PictureBox pictureBox;
    TextBox textBox;
    Button buttonOk;
    Button buttonCopy;
    public FormError() {
        InitializeComponent();
        FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
    }
    /// <summary>
    /// Widens the form by the text's extra preferred width, capped at 600, then sets the height
    /// from the text wrapped to that width.
    /// </summary>
    void RecalcLayout() {
        // 行数不明のためテキストコントロールのサイズを
        // わりいだして調整
        Size textOrg = this.textBox.Size;
        Size textWanted = this.textBox.PreferredSize;
        int diffW = textWanted.Width - textOrg.Width;
        // A form 400 wide whose text wants 300 more would reach 700, so it is set to 600.
        if (diffW > 0) {
            if (this.Width + diffW <= 600) {
                this.Width += diffW;
            } else {
                this.Width = 600;
            }
        }
        using (Graphics g = textBox.CreateGraphics()) {
            // テキストが大きくはみ出しているようだったら調整
            Size fillSize = DrawingUtil.Ceiling(
                g.MeasureString(textBox.Text, textBox.Font, textBox.Width)
                );
            // Text shorter than the icon is moved down to centre it against the icon; an icon of
            // 32 and text of 14 give an offset of 9.
            int top = 0;
            // アイコンが大きい場合はセンタリングしていいかも
            if (fillSize.Height < this.pictureBox.Height) {
                top = (this.pictureBox.Height - fillSize.Height) / 2;
            }
            int fillHeight = Math.Max(fillSize.Height ,this.pictureBox.Height);
            // The height changes by the difference between the filled height, which is at least
            // the icon's height, and the text box's original height.
            this.Height = this.Height + fillHeight - textOrg.Height;
            this.textBox.Top += top;
        }
    }
    public new DialogResult ShowDialog(IWin32Window owner, string str) {
        return ShowDialog(owner, str, null);
    }
    public new DialogResult ShowDialog(IWin32Window owner, string str, Exception err) {
        if (AppInfo.FormIcon != null) { Icon = AppInfo.FormIcon; }
        Str = str;
        Err = err;
        StringBuilder buf = new StringBuilder();
        buf.Append(str);
        if (err != null) {
            if (buf.Length > 0) { buf.Append(" - "); }
            buf.Append(err.Message);
        }
        ShowInTaskbar = (owner == null);
        this.textBox.Text = buf.ToString();
        this.pictureBox.Image = SystemIcons.Error.ToBitmap();
        RecalcLayout();
        return ShowDialog(owner);
    }
    public new DialogResult ShowDialog() {
        // The counter is held only while the dialog is open and is released on return or on an
        // exception.
        using (new ReferenceCounter(ModalCounter.Get)) {
            return base.ShowDialog();
        }
    }
    public new DialogResult ShowDialog(IWin32Window owner) {
        using (new ReferenceCounter(ModalCounter.Get)) {
            return base.ShowDialog(owner);
        }
    }
    void CloseDialog(DialogResult result) {
        DialogResult = result;
        Close();
    }
    void buttonOk_Click(object sender, EventArgs e) {
        CloseDialog(DialogResult.OK);
    }
    void buttonCopy_Click(object sender, EventArgs e) {
        StringBuilder buf = new StringBuilder();
        try {
            buf.Append(
                ReflectionUtil.AssemblyProduct());
            buf.Append(" ");
            buf.Append(
                ReflectionUtil.AssemblyVersion());
        } catch {
            buf.Append("ApplicationName Version Failed !!");
        }
        buf.Append("\r\n");
        buf.Append("--------\r\n");
        buf.Append(Str);
        buf.Append("\r\n");
        buf.Append("--------\r\n");
        if (Err != null) {
            buf.Append(Err.ToString());
        }
        // Passing true keeps the data on the clipboard after the application exits.
        Clipboard.SetDataObject(buf.ToString(), true);
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FormError));
        this.pictureBox = new PictureBox();
        this.textBox = new TextBox();
        this.buttonOk = new Button();
        this.buttonCopy = new Button();
        ((ISupportInitialize)this.pictureBox).BeginInit();
        this.SuspendLayout();
        resources.ApplyResources(this.pictureBox, "pictureBox");
        this.pictureBox.Name = "pictureBox";
        this.pictureBox.TabStop = false;
        resources.ApplyResources(this.textBox, "textBox");
        this.textBox.BorderStyle = BorderStyle.None;
        this.textBox.Name = "textBox";
        this.textBox.ReadOnly = true;
        this.textBox.TabStop = false;
        resources.ApplyResources(this.buttonOk, "buttonOk");
        this.buttonOk.DialogResult = DialogResult.Cancel;
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
        resources.ApplyResources(this.buttonCopy, "buttonCopy");
        this.buttonCopy.Name = "buttonCopy";
        this.buttonCopy.UseVisualStyleBackColor = true;
        this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
        this.AcceptButton = this.buttonOk;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.buttonOk;
        this.Controls.Add(this.buttonCopy);
        this.Controls.Add(this.buttonOk);
        this.Controls.Add(this.textBox);
        this.Controls.Add(this.pictureBox);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormError";
        this.ShowInTaskbar = false;
        ((ISupportInitialize)this.pictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
