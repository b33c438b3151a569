/*
 * Runs a two-stage transition on a shared grayscale-blend shader, with values driven by the
 * inherited Pos. The shader and its parameter handles are static and shared by all instances.
 * LoadContent fills them once, and it must run before any instance is constructed, because the
 * constructor hands the static effect to the base class. IsOK reports whether loading happened.
 * SetParameters writes the values for each stage before that stage is drawn.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
    //==========================================================================
    class LayoutMotionMono : LayoutMotion2StageEffect
    {
        //======================================================================
        protected static Effect          mono;
        protected static EffectParameter alphaParam;
        protected static EffectParameter monoRateParam;

        //======================================================================
        public LayoutMotionMono() : base(mono)
        {
        }

        //======================================================================
        protected override bool SetParameters(int stage, SpriteBatch o, Texture2D tx)
        {
            if (stage == 0)
            {
                // Stage 0 stays fully opaque; its monoRate holds at 1 up to Pos 0.5 and then falls
                // linearly to 0 at Pos 1, e.g. Pos 0.75 gives 0.5.
                alphaParam.SetValue(1);

                if (Pos <= 0.5)
                {
                    monoRateParam.SetValue(1);
                }
                else
                {
                    monoRateParam.SetValue((1.0f - (Pos - 0.5f) * 2.0f));
                }
            }
            else
            {
                // Any other stage fades out as 1 - Pos while its monoRate climbs from 0 to 1 over
                // the first half, e.g. Pos 0.25 gives alpha 0.75 and monoRate 0.5, then stays at
                // 1.
                alphaParam.SetValue((1.0f - Pos));

                if (Pos <= 0.5)
                {
                    monoRateParam.SetValue(Pos * 2.0f);
                }
                else
                {
                    monoRateParam.SetValue(1);
                }
            }

            // Every stage is always accepted.
            return true;
        }

        //======================================================================
        public static void LoadContent(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            mono        = content.Load<Effect>("mono");
            alphaParam  = mono.Parameters["alpha"];
            monoRateParam = mono.Parameters["monoRate"];
            // Starting values stay in effect until the first SetParameters call.
            alphaParam  .SetValue(1);
            monoRateParam.SetValue(1);
        }
        public static bool IsOK()
        {
            return mono != null;
        }
    };
}
