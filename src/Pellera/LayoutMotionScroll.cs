/*
 * Scroll transition that slides the old and new pages together by one screen height, rebuilding a
 * combined layout on every Draw.
 */
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Xml.Serialization;

namespace Pellera
{
	class LayoutMotionScroll : LayoutMotionNormal
	{
		private bool up;

		public LayoutMotionScroll(bool up)
		{
			this.up = up;
		}

		static protected int Linear(int x0, int x1, float rate)
		{
			return (int)((1.0f - rate) * x0 + rate * x1);
		}

		private Layout CalcLayout()
		{
			LayoutBegin.CalcImageLayout();
			LayoutEnd.CalcImageLayout();
			
			if(IsEnd()){
				return LayoutEnd;
			}

			// up names the layout drawn on top: the end layout when scrolling up, otherwise the
			// begin layout.
			Layout up = this.up ? LayoutEnd : LayoutBegin;
			Layout down = this.up ? LayoutBegin : LayoutEnd;
			int upCount = up.Frames.Length;
			int downCount = down.Frames.Length;
			int allCount = upCount + downCount;
			// mid runs from 0 to the screen height as Pos goes from 0 to 1. With a height of 1000
			// and Pos 0.3, scrolling down shifts the top layout by -300 and the bottom layout by
			// 700.
			int mid = Linear(0, LayoutBegin.Param.Height, Pos);
			int offsetUp, offsetDown;
			if(this.up){
				offsetUp = -(LayoutBegin.Param.Height - mid);
				offsetDown = mid;
			}else{
				offsetUp = -mid;
				offsetDown = LayoutBegin.Param.Height - mid;
			}
			
			Layout layout = new Layout();
			layout.Param = LayoutEnd.Param;
			// The combined range spans both layouts. The top frames come first in the array,
			// followed by the bottom frames.
			layout.BeginTargetIndex = Math.Min(LayoutBegin.BeginTargetIndex, LayoutEnd.BeginTargetIndex);
			layout.EndTargetIndex = Math.Max(LayoutBegin.EndTargetIndex, LayoutEnd.EndTargetIndex);
			layout.FirstTargetIndex = layout.BeginTargetIndex;
			layout.Frames = new Frame[allCount];
			
			for(int i = 0; i < upCount; i++){
				Frame fup = new Frame();
				fup.Rect = up.Frames[i].Rect;
				fup.CellRect = up.Frames[i].CellRect;
				fup.ImageRect = up.Frames[i].ImageRect;
				fup.Rect.Y += offsetUp;
				fup.CellRect.Y += offsetUp;
				fup.ImageRect.Y += offsetUp;
				// Each frame is clipped to its own shifted rectangle, not to the screen.
				fup.ClipRect = fup.Rect;
				fup.Target = up.Frames[i].Target;
				layout.Frames[i] = fup;
			}
			
			for(int i = 0; i < downCount; i++){
				Frame fup = new Frame();
				fup.Rect = down.Frames[i].Rect;
				fup.CellRect = down.Frames[i].CellRect;
				fup.ImageRect = down.Frames[i].ImageRect;
				fup.Rect.Y += offsetDown;
				fup.CellRect.Y += offsetDown;
				fup.ImageRect.Y += offsetDown;
				fup.ClipRect = fup.Rect;
				fup.Target = down.Frames[i].Target;
				layout.Frames[i+upCount] = fup;
			}
			
			return layout;
		}

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			var layout = CalcLayout();
			renderer.Draw(o, layout, active, 0, false);
		}
	}
}
