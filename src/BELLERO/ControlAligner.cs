/*
 * Lines controls up in a horizontal row, spaced by Margin, either starting from a left edge or
 * ending at a right edge.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace BELLERO {
public class ControlAligner {
    public int Margin;
    public List<Control> Controls = new List<Control>();
    public Control FirstControl {
        get { return ListUtil.First(Controls); }
    }
    public Control LastControl {
        get { return ListUtil.Last(Controls); }
    }
    public ControlAligner(Control[] ctrls, int margin) {
        Controls = new List<Control>(ctrls);
        this.Margin = margin;
    }
    public void AlignLeft(int left) {
        int count = Controls.Count;
        if (count == 0) { return; }
        int pos = left;
        for (int i = 0; i < count; i++) {
            Controls[i].Left = pos;
            pos += Controls[i].Width + this.Margin;
        }
    }
    /// <summary>
    /// Works from the last control back: with right 300, widths 50 then 80 and margin 10, the last
    /// control goes to 220 and the first to 160.
    /// </summary>
    public void AlignRight(int right) {
        int count = Controls.Count;
        if (count == 0) { return; }
        int idx = count - 1;
        int pos = right - Controls[idx].Width;
        Controls[idx].Left = pos;
        for (idx--; idx >= 0; idx--) {
            pos -= Controls[idx].Width + this.Margin;
            Controls[idx].Left = pos;
        }
    }
}
}
