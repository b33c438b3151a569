/*
 * A combo box that takes the place of a designer placeholder panel. It decides which keystrokes go
 * to the control itself and which go to base command processing. While the edit box is empty and
 * unfocused, it can draw its background image inside it as a hint. The hint comes from hooking the
 * edit child window's painting with a CustomWindowPainter, which exists only while an image is
 * set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Text;

namespace BELLERO
{
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// The panel must have a parent; the combo box takes over its layout and tab order there.
        /// marginY records the gap between control height and item height before any resize, and
        /// OnSizeChanged keeps that gap.
        /// </summary>
        static public ComboBoxEx ReplacePanel(Panel panel)
        {
            ComboBoxEx combo = new ComboBoxEx();

            combo.marginY = combo.Height - combo.ItemHeight;

            combo.Anchor = panel.Anchor;
            combo.Dock = panel.Dock;
            combo.Location = panel.Location;
            combo.Size = panel.Size;
            combo.TabStop = true;
            combo.TabIndex = panel.TabIndex;

            panel.Parent.Controls.Add(combo);
            panel.Parent.Controls.Remove(panel);

            return combo;
        }

        static public ComboBoxEx ReplacePanel(Panel panel, ToolTip toolTip)
        {
            // Carries the panel's tooltip text over to the new combo box.
            string toolTipText = toolTip.GetToolTip(panel);

            ComboBoxEx combo = ReplacePanel(panel);

            toolTip.SetToolTip(combo, toolTipText);

            return combo;
        }

        public event KeyEventHandler EnterKey;

        /// <summary>
        /// Returning false sends a key on to the combo box's normal key handling. Keys still marked
        /// to eat go to base.ProcessCmdKey. With no modifier, only Escape and F1 to F24 reach base,
        /// and every other plain key goes straight to the control. Combinations not listed, such as
        /// Ctrl+Shift, also reach base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            #region KeyDown

            bool eat = true;
            KeyEventArgs e = new KeyEventArgs(keyData);
            Keys key = keyData & Keys.KeyCode;
            Keys mod = keyData & Keys.Modifiers;

            // None
            {
                #region None

                // Fires only when a handler is attached; without one, Enter goes to the control
                // like any other plain key.
                if ((EnterKey != null) && (mod == Keys.None) && (keyData == Keys.Enter))
                {
                    EnterKey(this, e);
                    return true;
                }

                #endregion
            }
            // Control
            if (mod == Keys.Control)
            {
                #region Control

                switch (key)
                {
                    case Keys.A:
                        SelectAll();
                        return true;
                    case Keys.D:
                        // A zero-length selection at the end of the text moves the caret there.
                        Select(this.Text.Length, 0);
                        return true;
                    case Keys.X:
                    case Keys.C:
                    case Keys.V:
                    case Keys.Z:
                    case Keys.Insert:
                        // Clipboard and undo shortcuts are left to the control's own editing.
                        eat = false;
                        break;
                    default:
                        break;
                }

                #endregion
            }
            // Shift
            else if (mod == Keys.Shift)
            {
                #region Shift

                switch (key)
                {
                    case Keys.Insert:
                    case Keys.Delete:
                        eat = false;
                        break;
                    default:
                        break;
                }

                #endregion
            }
            // Alt
            else if (mod == Keys.Alt)
            {
                #region Alt

                switch (key)
                {
                    case Keys.Back:
                        eat = false;
                        break;
                    default:
                        break;
                }

                #endregion
            }
            // No modifier
            else if (mod == Keys.None)
            {
                switch (key)
                {
                    case Keys.Escape:
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                    case Keys.F9:
                    case Keys.F10:
                    case Keys.F11:
                    case Keys.F12:
                    case Keys.F13:
                    case Keys.F14:
                    case Keys.F15:
                    case Keys.F16:
                    case Keys.F17:
                    case Keys.F18:
                    case Keys.F19:
                    case Keys.F20:
                    case Keys.F21:
                    case Keys.F22:
                    case Keys.F23:
                    case Keys.F24:
                        break;
                    default:
                        eat = false;
                        break;
                }
            }

            if (!eat) return false;

            #endregion KeyDown

            return base.ProcessCmdKey(ref msg, keyData);
        }

        //----------------------------------------
        // InitializeComponent
        // が生成したコードで呼び出されたくないメソッド
        // デザイナ上では Image の型が Bitmap ではなく Image になるから。
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
                PrepareEditPainter(value != null);
            }
        }

        /// <summary>
        /// Drawn at the left edge and centred vertically: a 20 pixel rect and a 16 pixel image give
        /// y = 2.
        /// </summary>
        protected void DrawImage(Graphics g, Rectangle rect)
        {
            if (BackgroundImage == null || Focused || (Text.Length > 0)) return;

            int y = (rect.Height - BackgroundImage.Height) / 2;

            g.DrawImage(BackgroundImage, 0, y);
        }

        /// <summary>
        /// Preparing twice keeps the existing painter, and releasing twice does nothing.
        /// GetComboBoxInfo needs cbSize set before the call; it returns hwndItem, the edit child
        /// whose painting is then hooked. Reading Handle creates the window if it does not exist
        /// yet.
        /// </summary>
        protected void PrepareEditPainter(bool prepare)
        {
            if (prepare)
            {
                if (editPainter != null) return;

                COMBOBOXINFO info = new COMBOBOXINFO();

                info.cbSize = (uint)Marshal.SizeOf(info);

                WinApi.GetComboBoxInfo(Handle, ref info);

                editPainter = new CustomWindowPainter();
                editPainter.AssignHandle(info.hwndItem);
                editPainter.PostPaint += new CustomWindowPainter.PaintHandler(edit_PostPaint);
            }
            else
            {
                if (editPainter == null) return;

                Util.DisposeSet(ref editPainter);
            }
        }

        protected void edit_PostPaint(object sender, PaintEventArgs e)
        {
            DrawImage(e.Graphics, e.ClipRectangle);
        }

        /// <summary>
        /// For example, a marginY of 6 and a new height of 30 set ItemHeight to 24.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            ItemHeight = Height - marginY;
        }

        protected CustomWindowPainter editPainter = null;
        protected int marginY;

    }
}
