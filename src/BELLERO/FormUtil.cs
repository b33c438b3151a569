/*
 * Static helpers for Windows Forms. They cover anchor presets, moving and resizing controls with
 * clamping, and geometry across all screens. They also fill combo boxes and parse text boxes,
 * turning failures into ControlException. The rest walk control trees, test hits and keep forms
 * placed against a screen.
 */
namespace BELLERO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;


    public static class FormUtil
    {
        /// <summary>
        /// All stretches with the parent in both directions. Top pins to the top edge and stretches
        /// horizontally. Left and Right pin to that side and stretch vertically.
        /// </summary>
        public static readonly System.Windows.Forms.AnchorStyles
            AnchorStylesAll   = AnchorStyles.Top    | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        public static readonly System.Windows.Forms.AnchorStyles
            AnchorStylesTop   = AnchorStyles.Top    | AnchorStyles.Left   | AnchorStyles.Right;
        public static readonly System.Windows.Forms.AnchorStyles
            AnchorStylesLeft  = AnchorStyles.Top    | AnchorStyles.Bottom | AnchorStyles.Left;
        public static readonly System.Windows.Forms.AnchorStyles
            AnchorStylesRight = AnchorStyles.Top    | AnchorStyles.Bottom | AnchorStyles.Right;


        /// <summary>
        /// Location returns a Point struct copy, so the shifted point has to be assigned back.
        /// </summary>
        public static void Offset(Control control, int x, int y)
        {
            Point pt = control.Location;
            pt.X += x;
            pt.Y += y;
            control.Location = pt;
        }


        /// <summary>
        /// Each dimension is clamped at zero. For example, 50x20 offset by (-80, 5) becomes 0x25.
        /// </summary>
        public static void OffsetSize(Control control, int x, int y)
        {
            Size rect = control.Size;
            rect.Width += x;
            rect.Height += y;
            if (rect.Width < 0)
                rect.Width = 0;
            if (rect.Height < 0)
                rect.Height = 0;
            control.Size = rect;
        }


        /// <summary>
        /// Returns the smallest rectangle enclosing every monitor, which can include areas no
        /// screen covers. For example, 1920x1080 at (0,0) and 1280x1024 at (1920,0) give
        /// (0,0,3200,1080). With no screens it returns an empty rectangle.
        /// </summary>
        public static Rectangle DesktopBounds()
        {
            Screen[] sc = Screen.AllScreens;
            int N = sc.Length;
            if (N == 0)
                return new Rectangle(0, 0, 0, 0);
            Rectangle rect = sc[0].Bounds;
            for (int i = 1; i < N; i++)
                rect = Rectangle.Union(rect, sc[i].Bounds);
            return rect;
        }


        /// <summary>
        /// Width and height are maximised separately, so the result may match no single screen. For
        /// example, 1920x1080 and 1080x1920 give 1920x1920.
        /// </summary>
        public static Size MaxScreenSize()
        {
            Screen[] sc = Screen.AllScreens;
            int N = sc.Length;
            if (N == 0)
                return new Size(0, 0);
            Size size = sc[0].Bounds.Size;
            for (int i = 1; i < N; i++)
            {
                Rectangle rect = sc[i].Bounds;
                size.Width  = Math.Max(rect.Width , size.Width);
                size.Height = Math.Max(sc[i].Bounds.Height , size.Height);
            }
            return size;
        }


        /// <summary>
        /// Only the left, right and middle buttons are checked. The extra X buttons are ignored.
        /// </summary>
        public static bool AnyMouseButtonPushed()
        {
            MouseButtons buttons = System.Windows.Forms.Control.MouseButtons;

            if ((buttons & MouseButtons.Left) != 0)
                return true;
            if ((buttons & MouseButtons.Right) != 0)
                return true;
            if ((buttons & MouseButtons.Middle) != 0)
                return true;

            return false;
        }


        // must be done when form loaded
        public static void SelectStringExact(ComboBox control, string s)
        {
            // FindStringExact returns -1 when nothing matches, and assigning -1 clears the
            // selection.
            control.SelectedIndex = control.FindStringExact(s);
        }


        public static void AddFontNames(ComboBox control)
        {
            FontFamily[] ffs = FontFamily.Families;

            foreach (FontFamily ff in ffs)
            {
                // Only families that support the regular style are listed, in the order
                // FontFamily.Families returns them.
                if (ff.IsStyleAvailable(FontStyle.Regular))
                {
                    control.Items.Add(ff.Name);
                }
            }
        }


        public static void AddValues<T>(ComboBox control, IEnumerable<T> values)
        {
            foreach (T v in values)
            {
                // Adds the ToString text, not the value, so SelectedItem later yields a string.
                control.Items.Add(v.ToString());
            }
        }


        public static void AddInts(this ComboBox control, int[] values)
        {
            foreach (int v in values)
            {
                control.Items.Add(v.ToString());
            }
        }


        /// <summary>
        /// Shrinks the rectangle inward by the padding and clamps width and height at zero. For
        /// example, (0,0,100,40) with padding 10 on every side becomes (10,10,80,20).
        /// </summary>
        public static void SubPadding(ref Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width  -= padding.Left + padding.Right;
            rect.Height -= padding.Top  + padding.Bottom;
            if (rect.Width < 0)
                rect.Width = 0;
            if (rect.Height < 0)
                rect.Height = 0;
        }


        // for TextBox
        public static int ParseInt(Control ctrl)
        {
            // Any parse failure, whether bad format, overflow or null text, is rethrown as a
            // ControlException carrying the control, the original message and the original
            // exception.
            try
            {
                return int.Parse(ctrl.Text);
            }
            catch (Exception e)
            {
                throw new ControlException(ctrl, e.Message, e);
            }
        }


        // for TextBox
        public static int ParseInt(this Control ctrl, int min, int max)
        {
            // min and max are inclusive. The range errors thrown inside the try land in the catch
            // and are wrapped again, keeping the same message. For example, with max 10, the text
            // "12" yields the StringNumberTooLarge message formatted with 10.
            try
            {
                int i = int.Parse(ctrl.Text);
                if (i < min)
                    throw new ControlException(
                            ctrl,
                            string.Format(Properties.Resources.StringNumberTooSmall, min)
                    );
                if (i > max)
                    throw new ControlException(
                            ctrl,
                            string.Format(Properties.Resources.StringNumberTooLarge, max)
                    );
                return i;
            }
            catch (Exception e)
            {
                throw new ControlException(ctrl, e.Message, e);
            }
        }


        // for TextBox
        public static long ParseLong(Control ctrl)
        {
            // Same wrapping as ParseInt, for 64-bit values.
            try
            {
                return long.Parse(ctrl.Text);
            }
            catch (Exception e)
            {
                throw new ControlException(ctrl, e.Message, e);
            }
        }


        /// <summary>
        /// Maps top-row and numeric-keypad digit keys to 0 through 9, so D7 and NumPad7 both give
        /// 7. Any other key gives -1, including a key combined with modifier bits such as Shift,
        /// which lies above both ranges.
        /// </summary>
        public static int NoFromKeys(Keys key)
        {
            if ((key >= Keys.D0) && (key <= Keys.D9))
            {
                return key - Keys.D0;
            }

            if ((key >= Keys.NumPad0) && (key <= Keys.NumPad9))
            {
                return key - Keys.NumPad0;
            }

            return -1;
        }


        /// <summary>
        /// Returns the first visible child, in collection order, whose Bounds contain pos, or null
        /// if none does. Bounds are in the parent's client coordinates, so pos must be too.
        /// </summary>
        public static Control HitTest(Control.ControlCollection controls, Point pos)
        {
            foreach (Control c in controls)
            {
                if (!c.Visible)
                    continue;
                if (!c.Visible)
                    continue;
                if (!c.Bounds.Contains(pos))
                    continue;

                return c;
            }

            return null;
        }


        public static bool Capture(IEnumerable<Control> controls)
        {
            foreach (Control c in controls)
            {
                if (c.Capture)
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Depth-first pre-order listing that includes control itself first. GetDescendants lists
        /// the same tree without the root.
        /// </summary>
        public static List<Control> GetComponents(Control control)
        {
            List<Control> list = new List<Control>();

            list.Add(control);

            foreach (Control c in control.Controls)
                list.AddRange(GetComponents(c));

            return list;
        }


        public static List<Control> GetDescendants(Control control)
        {
            List<Control> list = new List<Control>();

            foreach (Control c in control.Controls)
            {
                list.Add(c);
                list.AddRange(GetDescendants(c));
            }

            return list;
        }


        /// <summary>
        /// rects[i] is the bounds of controls[i], so the array stays parallel to the list.
        /// </summary>
        public static Rectangle[] GetBounds(IList<Control> controls)
        {
            int N = controls.Count;
            Rectangle[] rects = new Rectangle[N];

            for (int i = 0; i < N; i++)
                rects[i] = controls[i].Bounds;

            return rects;
        }


        /// <summary>
        /// Puts the control's top-left at pt, then adjusts the rectangle with SizeUtil.Bound
        /// against the screen that Screen.FromControl picks for the control. The control moves to
        /// the resulting location.
        /// </summary>
        public static void MoveFormLeftTop(Control control, Point pt)
        {
            Rectangle rect = new Rectangle(pt, control.Size);
            Rectangle bounds = Screen.FromControl(control).Bounds;

            SizeUtil.Bound(ref rect, bounds);

            control.Location = rect.Location;
        }


        public static void MoveFormRightTop(Control control, Point pt)
        {
            // pt marks where the right edge should go. For example, pt (1000,50) with a width of
            // 300 gives a top-left of (700,50).
            MoveFormLeftTop(control, new Point(pt.X - control.Width, pt.Y));
        }


        /// <summary>
        /// Checks the control itself first, then each parent in turn. Returns null when no TabPage
        /// encloses it.
        /// </summary>
        public static TabPage ParentTab(Control control)
        {
            while (control != null)
            {
                TabPage p = control as TabPage;
                if (p != null)
                    return p;
                control = control.Parent;
            }
            return null;
        }


        public static void SetTrackbarValue(TrackBar tb, int value)
        {
            // TrackBar.Value throws when set outside Minimum..Maximum, so the value is clamped
            // first. For example, 15 on a 0..10 bar becomes 10.
            if (value > tb.Maximum) value = tb.Maximum;
            if (value < tb.Minimum) value = tb.Minimum;
            tb.Value = value;
        }
    }
}
