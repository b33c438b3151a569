/*
 * Shows and hides a control docked on one edge of its parent, based on a pointer position in
 * parent client coordinates passed to Process on each call. Pinning or a ForceShow that returns
 * true keeps the control visible. Otherwise a visible control is tested with HideTest and a hidden
 * one with ShowTest. The Show and Hide events can cancel either change. Process returns true only
 * when it actually changed Visible.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
    /// <summary> Form 端に隅に配置したコントロールを自動的に隠す機構 </summary>
    public class AutoHideManager
    {
        #region インスタンス

        /// <summary>
        /// When true, Process forces the control visible and AutoShown reports false.
        /// </summary>
        public bool IsPinned;                          // 固定で Auto を殺す

        Control parent;
        Control control;
        public AutoHideManager(Control parent, Control control) {
            this.parent = parent;
            this.control = control;
        }
        public Control Control { get { return control; } }
        public bool AutoShown { get { return !IsPinned && control != null && control.Visible; } }

        // Show/Hide の一方または両方を手動で使用する場合
        public delegate bool ForceShowHandler(object sender);
        /// <summary>
        /// Consulted first on every Process call. Returning true has the same effect as IsPinned
        /// for that call.
        /// </summary>
        public ForceShowHandler ForceShow;
        public event CancelEventHandler Show;
        public event CancelEventHandler Hide;

        // 汎用的ではないが決める
        public int HideDistance = 24;
        /// <summary>
        /// Thickness of the trigger strip along the parent edge. Example, right side: client width
        /// 800 and width 1 show the control once X &gt;= 799.
        /// </summary>
        public int width = 1;
        public Side side = Side.Right;

        // hot の状態に応じてコントロールの可視性を自動設定する
        public bool Process(Point pos) {
            // スクロールバーにフォーカスがあったら常時表示する
            if ((ForceShow != null && ForceShow(this)) || IsPinned) {
                // Already visible counts as no change, so the caller sees false.
                if (control.Visible)
                    return false;

                control.Visible = true;
                control.Update();
                return true;
            }

            // When the window is not active, a pointer outside the top-level bounds hides the
            // control and never shows it.
            bool active = parent.TopLevelControl == Form.ActiveForm;

            if (control.Visible) {
                Rectangle bounds = control.Bounds;
                if (HideTest(active, pos)) {
                    ContainsPuts("hide!");
                    if (Hide != null) {
                        CancelEventArgs cevent = new CancelEventArgs();
                        Hide(this, cevent);
                        if (cevent.Cancel)
                            return false;
                    }
                    control.Visible = false;
                    return true;
                }
            } else {
                if (ShowTest(active, pos)) {
                    ContainsPuts("show!");
                    if (Show != null) {
                        CancelEventArgs cevent = new CancelEventArgs();
                        Show(this, cevent);
                        if (cevent.Cancel)
                            return false;
                    }
                    control.Visible = true;
                    control.Update();
                    return true;
                }
            }

            return false;
        }

        protected bool HideTest(bool active, Point pos) {
            // The top-level bounds are converted into parent client coordinates so they compare
            // with pos.
            if (!active) {
                Rectangle bounds = parent.RectangleToClient(parent.TopLevelControl.Bounds);
                if (!bounds.Contains(pos))
                    return true;
            }

            Rectangle b = control.Bounds;
            switch (side) {
                case Side.Left:
                    return pos.X > b.Right + HideDistance;
                case Side.Top:
                    return pos.Y > b.Bottom + HideDistance;
                case Side.Right:
                    return pos.X < b.Left - HideDistance;
                case Side.Bottom:
                    return pos.Y < b.Top - HideDistance;
                default:
                    return false;
            }
        }
        protected bool ShowTest(bool active, Point pos) {
            if (!active) {
                Rectangle bounds = parent.RectangleToClient(parent.TopLevelControl.Bounds);
                if (!bounds.Contains(pos))
                    return false;
            }

            Rectangle rect = parent.ClientRectangle;
            switch (side) {
                case Side.Left:
                    return pos.X <= rect.Left + width;
                case Side.Top:
                    return pos.Y <= rect.Top + width;
                case Side.Right:
                    return pos.X >= rect.Left + rect.Width - width;
                case Side.Bottom:
                    return pos.Y >= rect.Top + rect.Height - width;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Calls are removed at compile time unless CONTAINS_LOG is defined.
        /// </summary>
        [Conditional("CONTAINS_LOG")]
        protected void ContainsPuts(string str) {
            Log.Puts(str);
        }
        #endregion
    }
}
