/*
 * Draws the shared now-loading image over each frame whose target is not yet Completed; frames
 * with completed targets are skipped.
 */
using Microsoft.Xna.Framework.Graphics;
using System.Drawing;
using BELLERO;
using BELLERO.Xna;

namespace Pellera
{
    internal class StateRenderer : FrameRenderer
    {
        public StateRenderer(GetRectType getRect)
            : base(getRect)
        {}

        public override void Draw(SpriteBatch o, Rectangle rect)
        {
            NowLoadingImage.Get.Draw(o, rect);
        }

        public override void Draw(SpriteBatch o, Frame frame)
        {
            if (frame.Target.Completed) return;

            base.Draw(o, frame);
        }
    }
}
