/*
 * Draws and animates an optional ad-link sprite button over the view and forwards layout, tick,
 * mouse and state queries to it. Every member does nothing, or returns false, while no button is
 * set. The button is built by CreateAdLinkBtn with two textures and installed through AdLinkBtn.
 */
namespace Pellera {

using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Xna.Framework.Graphics;

using BELLERO;
using BELLERO.Xna;

using Pellera.Properties;


internal class EtcRenderer : IDisposable, IAnimatedWidget
{
    protected SpriteButton adLinkBtn;


    public SpriteButton AdLinkBtn {
        get {
            return adLinkBtn;
        }
        set {
            // Assignment goes through Util.DisposeSet, which gets the field by ref with the new
            // value; this class's Dispose releases nothing itself.
            Util.DisposeSet<SpriteButton>(ref adLinkBtn, value);
        }
    }
    
    static public SpriteButton CreateAdLinkBtn(Control parent,
                                               GraphicsDevice gd)
    {
        // The two textures are added in order: AdLink first, then AdLinkU.
        SpriteButton btn = new SpriteButton(parent);
        btn.AddTexture(gd, Properties.Resources.AdLink);
        btn.AddTexture(gd, Properties.Resources.AdLinkU);
        return btn;
    }
    

    public virtual void Dispose()
    {
    }
    
    public void Draw(SpriteBatch o)
    {
        if (adLinkBtn != null) {
            adLinkBtn.Draw(o);
        }
    }

    public void RecalcLayout(int w, int h)
    {
        if (adLinkBtn != null) {
            Size sz = adLinkBtn.Size;
            // Centres the button along the bottom edge. If it does not fit in w by h, its position
            // is left as it was; e.g. a 100x30 button in an 800x600 area goes to (350, 570).
            if ((sz.Width <= w) && (sz.Height <= h)) {
                adLinkBtn.Pos = new Microsoft.Xna.Framework.Vector2(
                        (w - sz.Width) / 2, h - sz.Height);
            }
        }
    }
    
    public bool Tick(long tick, Point pt)
    {
        Point pt2 = pt;
        // While a modal dialog is counted, the pointer is moved far outside, so the button sees no
        // hover.
        if (ModalCounter.Get.IsCount) {
            pt2 = new Point(int.MaxValue, int.MaxValue);
        }
        
        if ((adLinkBtn != null) && adLinkBtn.Tick(tick, pt2)) { return true; }

        return false;
    }
    
    public bool OnMouseDown(object sender, MouseEventArgs e)
    {
        if ((adLinkBtn != null) && adLinkBtn.OnMouseDown(sender, e)) {
            return true;
        }

        return false;
    }
    
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        if (adLinkBtn != null) {
            adLinkBtn.OnMouseUp(sender, e);
        }
    }

    public bool IsHit {
        get {
            if ((adLinkBtn != null) && adLinkBtn.IsHit) { return true; }
            return false;
        }
    }
    public bool IsDirty {
        get {
            if ((adLinkBtn != null) && adLinkBtn.IsDirty) { return true; }
            return false;
        }
    }
}


}
