/*
 * Computes each frame's on-screen image rectangle for the layout's rate type. Fit aligns the image
 * inside the frame rectangle. Full scales it to fill the frame. Custom multiplies the image size
 * by the stored rate. Fit and Full also write the resulting scale back into layout.Param.Rate.
 * Full and Custom place the scaled image with CalcPos, around the fixed point or the frame centre.
 */
using BELLERO;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Pellera
{
	class ImageLayouter
	{
		public static void CalcImageRect( Layout layout )
		{
			switch( layout.Param.RateType )
			{
			case RateType.Fit: CalcImageRectFit( layout ); break;
			case RateType.Full: CalcImageRectFull( layout ); break;
			case RateType.Custom: CalcImageRectCustom( layout ); break;
			}
		}
		protected static void CalcImageRectFit( Layout layout )
		{
			foreach( var it in layout.Frames )
			{
				var imageSize = it.Target.Size;
				it.ImageRect = SizeUtil.AlignRect( it.Align, it.Rect, imageSize, 1 );
				// A zero rate is left unchanged here. Frames with a zero-sized image are skipped
				// so CalcRate gets a valid size. Each later frame overwrites the rate, so the last
				// eligible frame decides it.
				if( layout.Param.Rate != 0 )
				{
					if( 0 < imageSize.Width && 0 < imageSize.Height )
					{
						layout.Param.Rate = SizeUtil.CalcRate( it.ImageRect.Size, imageSize );
					}
				}
			}
		}
		protected static void CalcImageRectFull( Layout layout )
		{
			foreach( var it in layout.Frames )
			{
				var imageSize = it.Target.Size;
				var rect = it.Rect;
				var fittedSize = SizeUtil.FullSize( rect.Size, imageSize, 1 );
				var pos = layout.Param.FixedPoint;
				// Without a FixedPoint, the anchor is the frame rectangle's centre.
				var posx = CalcPos( fittedSize.Width, rect.X, rect.Width, layout.Param.FixedX, pos == null ? rect.X+rect.Width/2 : pos.Value.X );
				var posy = CalcPos( fittedSize.Height, rect.Y, rect.Height, layout.Param.FixedY, pos == null ? rect.Y+rect.Height/2 : pos.Value.Y );
				it.ImageRect.X = posx;
				it.ImageRect.Y = posy;
				it.ImageRect.Width = fittedSize.Width;
				it.ImageRect.Height = fittedSize.Height;
				if( 0 < imageSize.Width && 0 < imageSize.Height )
				{
					layout.Param.Rate = SizeUtil.CalcRate( fittedSize, imageSize );
				}
			}
		}
		protected static void CalcImageRectCustom( Layout layout )
		{
			foreach( var it in layout.Frames )
			{
				var imageSize = it.Target.Size;
				var rect = it.Rect;
				var fittedSize = SizeUtil.Mul( imageSize, layout.Param.Rate );
				var pos = layout.Param.FixedPoint;
				var posx = CalcPos( fittedSize.Width, rect.X, rect.Width, layout.Param.FixedX, pos == null ? rect.X+rect.Width/2 : pos.Value.X );
				var posy = CalcPos( fittedSize.Height, rect.Y, rect.Height, layout.Param.FixedY, pos == null ? rect.Y+rect.Height/2 : pos.Value.Y );
				it.ImageRect.X = posx;
				it.ImageRect.Y = posy;
				it.ImageRect.Width = fittedSize.Width;
				it.ImageRect.Height = fittedSize.Height;
			}
		}
		/// <summary>
		/// Content that fits is centred, e.g. content 60 in window 10..110 gives 10+20=30. Larger
		/// content puts fixedRate of its size before fixedPos, then clamps so the window is fully
		/// covered. E.g. content 200, window 0..100, rate 0.5, pos 50 gives 50-100=-50, which
		/// already covers 0..100 and is kept.
		/// </summary>
		protected static int CalcPos( int contentSize, int windowPos, int windowSize, double fixedRate, int fixedPos )
		{
			if( contentSize <= windowSize )
			{
				return windowPos + (windowSize-contentSize)/2;
			}
			else
			{
				var pos = (int)( fixedPos - fixedRate * contentSize );
				if( pos > windowPos )
				{
					pos = windowPos;
				}
				if( pos + contentSize < windowPos + windowSize )
				{
					pos = windowPos + windowSize - contentSize;
				}
				return pos;
			}
		}
	}
}
