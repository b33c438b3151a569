/*
 * Base class for per-frame renderers. Each frame overload maps its frame to a rectangle through
 * the getRect delegate and forwards to the rectangle overload, which does nothing here.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;
using BELLERO;
using BELLERO.Xna;

namespace Pellera
{
    abstract internal class FrameRenderer : IDisposable
    {
        public delegate Rectangle GetRectType(Frame frame);


        public FrameRenderer(GetRectType getRect)
        {
            this.getRect = getRect;
        }

        public byte Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        public virtual void Dispose()
        {
        }

        public virtual void Draw(SpriteBatch o, Rectangle rect)
        {
        }

        public virtual void Draw(SpriteBatch o, Frame frame)
        {
            Draw(o, getRect(frame));
        }

        public virtual void Draw(SpriteBatch o, Layout layout)
        {
            Draw(o, layout, 0, layout.Frames.Length, 1);
        }

        /// <summary>
        /// Steps by skip until i equals end exactly, so end must be reachable. Begin 0, end 4, skip
        /// 2 draws frames 0 and 2; begin 5, end -1, skip -1 draws 5 down to 0.
        /// </summary>
        public virtual void Draw(SpriteBatch o, Layout layout, int begin, int end, int skip)
        {
            for (int i = begin; i != end; i += skip)
            {
                Draw(o, layout.Frames[i]);
            }
        }


        protected GetRectType getRect;
        protected byte alpha = 0xFF;
    }
}
