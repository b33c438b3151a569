/*
 * Feeds a scroll shader for page transitions: LoadContent loads the effect and its parameters into
 * static fields, and SetParams passes each instance's next texture, signed position and coordinate
 * limit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Pellera
{
  class LayoutMotionPageScroll : LayoutMotionEffect
  {
    protected bool  up;

    static protected Effect                 scroll;
    static protected EffectParameter        txNextParam, posParam, maxCoordParam;

    /// <summary>
    /// The static effect is read here, so LoadContent must run before any instance is built.
    /// </summary>
    public LayoutMotionPageScroll(bool up) : base(scroll)
    {
      this.up = up;
    }

    protected override bool SetParams(SpriteBatch o, Texture2D nextTx)
    {
      txNextParam.SetValue(nextTx);
      // Upward scrolls negate Pos.
      posParam.SetValue(up ? -Pos : Pos);

      int w = nextTx.Width;
      int h = nextTx.Height;
      int ww = LayoutBegin.Param.Width;
      int wh = LayoutBegin.Param.Height;

      // Layout size as a fraction of the texture, e.g. 800x600 in a 1024x1024 texture gives
      // (0.78125, 0.5859375).
      Vector2 maxCoord = new Vector2((float)ww / (float)w, (float)wh / (float)h);
      maxCoordParam.SetValue(maxCoord);

      return true;
    }

    static public new void LoadContent(ContentManager content)
    {
      scroll          = content.Load<Effect>("scroll");
      txNextParam     = scroll.Parameters["txNext"];
      posParam        = scroll.Parameters["pos"];
      maxCoordParam   = scroll.Parameters["maxCoord"];
    }
    static public bool IsOK()
    {
      return scroll != null;
    }
  }
}
