/*
 * Base class for a shader-based scene filter that also takes part in widget animation. Begin calls
 * the overridable SetParameters and then applies the first pass of the effect's current technique,
 * so a subclass only needs to supply parameter values. Here Tick returns false, and EffectChanged,
 * SetParameters and End do nothing, leaving that behaviour to subclasses.
 */
using System.Drawing;

namespace Pellera
{
    //==========================================================================
    class SceneFilter : BELLERO.IAnimatedWidget
    {
        //======================================================================
        protected Microsoft.Xna.Framework.Graphics.Effect effect;

        //======================================================================
        public SceneFilter(Microsoft.Xna.Framework.Graphics.Effect effect)
        {
            // Begin dereferences this effect, so it must be non-null by the time Begin runs.
            this.effect = effect;
        }

        //======================================================================
        public virtual void EffectChanged(object sender, System.EventArgs e)
        {
        }
        public virtual bool Tick(long tick, Point pt)
        {
            return false;
        }
        public virtual void SetParameters(
            Microsoft.Xna.Framework.Graphics.SpriteBatch o,
            Microsoft.Xna.Framework.Graphics.Texture2D tx,
            Microsoft.Xna.Framework.Vector2 size)
        {
        }
        public virtual void Begin(
            Microsoft.Xna.Framework.Graphics.SpriteBatch o,
            Microsoft.Xna.Framework.Graphics.Texture2D tx,
            Microsoft.Xna.Framework.Vector2 size)
        {
            // Parameters are set before Apply so that the applied pass already uses them.
            SetParameters(o, tx, size);
            effect.CurrentTechnique.Passes[0].Apply();
        }
        public virtual void End()
        {
        }
    };
}
