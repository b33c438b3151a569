/*
 * Tab control with an optional image button drawn at the right end of the tab strip. ReplacePanel
 * puts the control in place of a placeholder panel and hooks a painter whose PostPaint draws the
 * button; mouse overrides track hover and raise BtnPush on clicks inside CalcBtnRect. The button
 * exists only while BtnImage is set and there is at least one tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BELLERO
{
    public class TabControlEx : TabControl
    {
        public event MouseEventHandler BtnPush;
        public Size BtnSize = new Size(22, 20);
        public Image BtnImage;
        public int MarginX = 4;
        public int MarginY = 1;

        protected CustomWindowPainter customPainter;
        protected bool isHot = false;

        /// <summary>
        /// Needs panel to have a parent; reading Handle creates the window so the painter can
        /// attach. The tab control is added to the parent before the panel is removed from it.
        /// </summary>
        public void ReplacePanel(Panel panel)
        {
            customPainter = new CustomWindowPainter();
            customPainter.AssignHandle(this.Handle);
            customPainter.PostPaint += OnPostPaint;

            Name = panel.Name;
            SelectedIndex = 0;
            Anchor = panel.Anchor;
            Dock = panel.Dock;
            Location = panel.Location;
            Size = panel.Size;
            TabStop = true;
            TabIndex = panel.TabIndex;

            panel.Parent.Controls.Add(this);
            panel.Parent.Controls.Remove(panel);
        }

        /// <summary>
        /// Takes the first child of the selected page, so every page must hold at least one
        /// control.
        /// </summary>
        public Control SelectedControl
        {
            get
            {
                if (SelectedTab != null)
                    return SelectedTab.Controls[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// With a 500-pixel-wide client area and the defaults, the button sits at X = 500 - 22 - 4
        /// = 474, Y = 1, size 22 by 20.
        /// </summary>
        public Rectangle CalcBtnRect()
        {
            Rectangle rect = new Rectangle(0, 0, 0, 0);
            if (BtnImage == null)
                return rect;
            if (TabCount == 0)
                return rect;
            rect.Size = BtnSize;
            var clientRC = ClientRectangle;
            rect.X = clientRC.Right - BtnSize.Width - MarginX;
            rect.Y = ClientRectangle.Y + MarginY;
            return rect;
        }

        public void InvalidateBtn()
        {
            this.Invalidate(CalcBtnRect());
        }

        /// <summary>
        /// Repaints only on a change in hover state, so mouse moves inside the button cause no
        /// repeated redraws.
        /// </summary>
        protected void UpdateHot(bool _isHot)
        {
            if (isHot == _isHot)
                return;
            isHot = _isHot;
            InvalidateBtn();
        }

        protected void OnPostPaint(object sender, PaintEventArgs e)
        {
            if (BtnImage == null)
                return;
            if (TabCount == 0)
                return;
            Rectangle rect = CalcBtnRect();
            if (isHot)
                ButtonRenderer.DrawButton(e.Graphics, rect, PushButtonState.Hot);
            e.Graphics.DrawImage(BtnImage, SizeUtil.Centering(rect, BtnImage.Size));
        }

        /// <summary>
        /// When the cursor is over the button area, the hit test answer becomes HTCLIENT after
        /// default processing, so that spot counts as client area for mouse input.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            Point ptScreen = System.Windows.Forms.Cursor.Position;
            Point ptClient = this.PointToClient(ptScreen);
            switch ((WM)m.Msg)
            {
                case WM.NCHITTEST:
                    if (CalcBtnRect().Contains(ptClient))
                        m.Result = (IntPtr)(int)HT.CLIENT;
                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            UpdateHot(CalcBtnRect().Contains(e.Location));
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            UpdateHot(false);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (BtnPush != null)
            {
                if (CalcBtnRect().Contains(e.Location))
                    BtnPush(this, e);
            }

            base.OnMouseDown(e);
        }
    }
}
