/*
 * Animates a layout change by interpolating every frame rectangle between a begin layout and an
 * end layout. CalcMotion builds the new layout. It then pads each side with the frames that the
 * other side reaches beyond it, placed one screen height above or below. This gives both layouts
 * the same frames in the same order. Draw recomputes the interpolated layout at the current
 * position each time it runs.
 */
using Microsoft.Xna.Framework.Graphics;
using System.Drawing;

namespace Pellera
{
	class LayoutMotionLinear : LayoutMotion
	{
		public Layout LayoutBegin;
		public Layout LayoutEnd;
		public int OldPrevs;
		public int OldNexts;
		public int NewPrevs;
		public int NewNexts;

		/// <summary>
		/// Blends two integers by rate and truncates the result; for example, x0 100, x1 200 and
		/// rate 0.25 give 125.
		/// </summary>
		static protected int Linear(int x0, int x1, float rate)
		{
			return (int)((1.0f - rate) * x0 + rate * x1);
		}
		
		static protected Rectangle Linear(Rectangle a, Rectangle b, float rate){
			return new Rectangle(
				Linear(a.X, b.X, rate), Linear(a.Y, b.Y, rate), 
				Linear(a.Width, b.Width, rate), Linear(a.Height, b.Height, rate));
		}
		
		public override int BeginIndex{
			get{ return LayoutBegin.BeginTargetIndex; }
		}
		public override int EndIndex{
			get{ return LayoutBegin.EndTargetIndex; }
		}

		private Layout CalcLayout()
		{
			if(IsEnd()){
				return LayoutEnd;
			}
			
			LayoutBegin.CalcImageLayout();
			LayoutEnd.CalcImageLayout();

			// Indexing LayoutEnd with the same i relies on CalcMotion having padded both layouts
			// to the same length.
			int length = LayoutBegin.Frames.Length;
			Layout layout = new Layout();
			layout.Param = LayoutEnd.Param;
			layout.BeginTargetIndex = LayoutBegin.BeginTargetIndex;
			layout.EndTargetIndex = LayoutBegin.EndTargetIndex;
			layout.FirstTargetIndex = LayoutBegin.FirstTargetIndex;
			layout.Frames = new Frame[length];
			var screen = LayoutEnd.Param.Bounds;
			for(int i = 0; i < length; i++){
				var frame0 = LayoutBegin.Frames[i];
				var frame1 = LayoutEnd.Frames[i];
				Frame frame = new Frame();
				frame.Rect = Linear(frame0.Rect, frame1.Rect, Pos);
				frame.ImageRect = Linear(frame0.ImageRect, frame1.ImageRect, Pos);
				frame.CellRect = Linear(frame0.CellRect, frame1.CellRect, Pos);
				// While they move, frames are clipped to the whole screen rather than to their own
				// rectangles.
				frame.ClipRect = screen;
				frame.Target = frame0.Target;
				layout.Frames[i] = frame;
			}
			return layout;
		}
		
		/// <summary>
		/// Returns a clone of layout0 extended with the targets of layout1 that fall outside
		/// layout0's range. Earlier targets are laid out backward from layout0's first target and
		/// shifted up by height. Later targets are laid out forward and shifted down. prevs and
		/// nexts receive the number of frames added on each side.
		/// </summary>
		private Layout CalcUnionLayout(
			Layout layout0, Layout layout1, TargetList targets, 
			LayoutEngine le, int height, 
			ref int prevs, ref int nexts)
		{
			var ret = layout0.Clone();
			prevs = nexts = 0;
			if(layout1.BeginTargetIndex < layout0.BeginTargetIndex){
				var prev = le.CalcLayout(
					layout0.Param, targets, 
					layout0.BeginTargetIndex - 1, layout1.BeginTargetIndex - 1,
					layout0.BeginTargetIndex - 1);
				prev.OffsetFrames(0, -height);
				ret.AddFrames(prev.Frames, true);
				prevs = prev.Frames.Length;
			}
			if(layout1.EndTargetIndex > layout0.EndTargetIndex){
				var next = le.CalcLayout(
					layout0.Param, targets,
					layout0.EndTargetIndex, layout1.EndTargetIndex,
					layout0.EndTargetIndex);
				next.OffsetFrames(0, height);
				ret.AddFrames(next.Frames, false);
				nexts = next.Frames.Length;
			}
			return ret;
		}
		
		public override Layout CalcMotion(Layout layout, LayoutParam newParam, int newIndex, bool reverse, TargetList targets)
		{
			var le0 = layout.Param.LayoutEngine();
			var le1 = newParam.LayoutEngine();
			var newLayout = le1.CalcLayout(newParam, targets, newIndex, reverse);
			newLayout.CalcImageLayout();
			int height = newParam.Height;
			LayoutBegin = CalcUnionLayout(
				layout, newLayout, targets, 
				le0, height,
				ref NewPrevs, ref NewNexts);
			LayoutEnd = CalcUnionLayout(
				newLayout, layout, targets,
				le1, height,
				ref OldPrevs, ref OldNexts);
			return newLayout;
		}

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			var layout = CalcLayout();
			renderer.Draw(o, layout, active, OldNexts + NewNexts, false);
		}
	}
}
