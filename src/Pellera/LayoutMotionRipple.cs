using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
    //==========================================================================
    /// <summary>
    /// The old layout ripples and fades out over the new one, drawn by the shared "ripple"
    /// effect; LoadContent must run before any instance is built.
    /// </summary>
    class LayoutMotionRipple : LayoutMotion2StageEffect
    {
        //======================================================================
        protected static Effect          ripple;
        protected static EffectParameter alphaParam;
        protected static EffectParameter posParam;

        //======================================================================
        public LayoutMotionRipple() : base(ripple)
        {
        }

        //======================================================================
        protected override bool SetParameters(int stage, SpriteBatch o, Texture2D tx)
        {
            // The new layout is drawn plainly underneath.
            if (stage == 0)
            {
                return false;
            }

            // The waves grow with Pos while the old layout fades out.
            posParam.SetValue(Pos);
            alphaParam.SetValue(1.0f - Pos);
            return true;
        }

        //======================================================================
        public static void LoadContent(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            ripple     = content.Load<Effect>("ripple");
            alphaParam = ripple.Parameters["alpha"];
            posParam   = ripple.Parameters["pos"];
        }
        public static bool IsOK()
        {
            return ripple != null;
        }
    };
}
