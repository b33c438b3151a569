/*
 * Darkens the scene outside a spotlight centred on a tracked point. The shader and its parameter
 * handles are static and shared by all instances. LoadContent fills them, and it must run before
 * construction, because the constructor passes the static effect to the base. EffectChanged copies
 * the radius, minimum and power from Settings into the shader. Tick follows the point and reports
 * whether it moved. SetParameters, reached through Begin on each draw, sends the texture size and
 * the centre.
 */
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
    //==========================================================================
    class SceneFilterSpotlight : SceneFilter
    {
        //======================================================================
        protected static Effect          spotlight;
        protected static EffectParameter sizeParam;
        protected static EffectParameter centerParam;
        protected static EffectParameter radiusParam;
        protected static EffectParameter powerParam;
        protected static EffectParameter minParam;

        //======================================================================
        protected Microsoft.Xna.Framework.Vector2 center 
            = new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f);

        //======================================================================
        public SceneFilterSpotlight() : base(spotlight)
        {
        }

        //======================================================================
        public override void EffectChanged(object sender, System.EventArgs e)
        {
            // These write to the static parameters, so every spotlight instance sees the change.
            radiusParam.SetValue(Settings.Get.SpotlightRadius);
            // Converts the 0–255 setting to a 0–1 value, e.g. 51 becomes 0.2.
            minParam.SetValue(Settings.Get.SpotlightMin / 255.0f);
            // Treats the setting as a power of two, e.g. 3 gives 8 and 0 gives 1.
            powerParam.SetValue((float)System.Math.Pow(2.0, Settings.Get.SpotlightPower));
        }
        public override bool Tick(long tick, Point pt)
        {
            var pos = new Microsoft.Xna.Framework.Vector2(pt.X, pt.Y);
            // Returns true only when the point actually moved.
            if (center == pos) return false;
            center = pos;
            return true;
        }
        public override void SetParameters(SpriteBatch o, Texture2D tx, Microsoft.Xna.Framework.Vector2 size)
        {
            // The size argument is not used; the shader gets the texture's own pixel dimensions.
            float x = tx.Width;
            float y = tx.Height;
            sizeParam.SetValue(new Microsoft.Xna.Framework.Vector2(x, y));
            centerParam.SetValue(center);
        }

        //======================================================================
        public static void LoadContent(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            spotlight   = content.Load<Effect>("spotlight");
            sizeParam   = spotlight.Parameters["size"];
            centerParam = spotlight.Parameters["center"];
            radiusParam = spotlight.Parameters["radius"];
            powerParam  = spotlight.Parameters["power"];
            minParam    = spotlight.Parameters["min"];
            // Raw defaults used until EffectChanged runs; unlike EffectChanged, the power value
            // here is not passed through 2^x.
            radiusParam.SetValue(300);
            powerParam .SetValue(100);
            minParam   .SetValue(0.2f);
        }
        public static bool IsOK()
        {
            return spotlight != null;
        }
    };
}
