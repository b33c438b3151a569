/*
 * Handles the main view's touch-mode behaviour. Auto-hidden panels stay shown while they hold
 * focus, and a left press first closes any visible panel instead of starting a drag. SetPanels and
 * SetDragState must be called before OnMouseDown, which uses both. Outside touch mode, each event
 * handler returns without acting.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BELLERO;
namespace Pellera {
class ViewMainTouchCtrler {
    ViewMain view;
    PanelMenu menuPanel;
    PanelPlay playPanel;
    PanelSide sidePanel;
    VScrollBar vScrollBar;
    Control[] panels;
    SimpleDragState dragState;
    bool TouchMode { get { return Settings.Get.TouchMode; } }
    public ViewMainTouchCtrler(ViewMain view) {
        this.view = view;
    }
    public void SetPanels(PanelMenu menuPanel, PanelPlay playPanel,
            PanelSide sidePanel, VScrollBar vScrollBar) {
        this.menuPanel = menuPanel;
        this.playPanel = playPanel;
        this.sidePanel = sidePanel;
        this.vScrollBar = vScrollBar;
        panels = new Control[4];
        panels[0] = menuPanel;
        panels[1] = playPanel;
        panels[2] = sidePanel;
        panels[3] = vScrollBar;
    }
    public void SetDragState(SimpleDragState dragState) {
        this.dragState = dragState;
    }
    public void autoHide_Show(object sender, CancelEventArgs e) {
        // Focusing the shown control makes autoHide_Hide refuse to hide it until focus leaves.
        if (!TouchMode || e.Cancel) { return; }
        AutoHideManager a = sender as AutoHideManager;
        a.Control.Visible = true;
        a.Control.Focus();
    }
    public void autoHide_Hide(object sender, CancelEventArgs e) {
        if (!TouchMode) { return; }
        AutoHideManager a = sender as AutoHideManager;
        if (a.Control.ContainsFocus) {
            e.Cancel = true;
        }
    }
    public bool OnMouseDown(MouseEventArgs e) {
        if (!TouchMode) { return false; }
        if (e.Button != MouseButtons.Left) { return false; }
        // A press that hides panels is consumed and starts no drag.
        if (HidePanels()) { return true; }
        // Dragging is suppressed when Rate is zero, and the click is suppressed while a menu is
        // closing.
        bool playerEnabled = (view.Rate != 0);
        dragState.SuppressDrag = !playerEnabled;
        dragState.SuppressLongPush = false;
        dragState.SuppressClick = view.ClosingMenu;
        dragState.OnMouseDown(view, e);
        return true;
    }
    protected bool HidePanels() {
        bool visible = false;
        foreach (Control p in panels) {
            if (p.Visible) {
                visible = true;
                p.Visible = false;
            }
        }
        // True when at least one panel was visible and has now been hidden.
        return visible;
    }
}
}
