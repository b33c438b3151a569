/*
 * Central factory for page transition motions, which picks an implementation from a PageEffect and
 * the product's advanced capability. Effects that need loaded content fall back to a plain scroll
 * or to no motion when their IsOK check fails, so LoadContent must run before Create. One shared
 * Random serves both the random effect choice and the cyclic wipe angles.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Drawing;

namespace Pellera
{
	static class LayoutMotionManager
	{
		
		public static void LoadContent(ContentManager content)
		{
			LayoutMotionAlpha.LoadContent(content);
			LayoutMotionPageScroll.LoadContent(content);
			LayoutMotionWipe.LoadContent(content);
			LayoutMotionMono.LoadContent(content);
			LayoutMotionRipple.LoadContent(content);
		}
		
		private static Random random = new Random();

		public static LayoutMotion Create(PageEffect pageEffect, bool up)
		{
			var advanced = ProductManager.Get.CanAdvancedLayoutMotion();
			if(pageEffect == PageEffect.Random){
				var randomMax = advanced ? PageEffect.RandomAdvanced : PageEffect.RandomBasic;
				// count is the distance from Random to the chosen limit, and the effect becomes 1
				// + i; with a count of 5, it is one of the values 1 to 5.
				var count = (int)randomMax - (int)PageEffect.Random;
				var i = random.Next(count);
				pageEffect = (PageEffect)(1 + i);
			}
			// Advanced effects degrade to None when the product cannot use them, and this includes
			// effects picked at random.
			if(!advanced && PageEffectUtil.IsAdvanced(pageEffect)){
				pageEffect = PageEffect.None;
			}
			switch(pageEffect){
			case PageEffect.Overlap:
				return new LayoutMotionOverlap();
			case PageEffect.Fade:
				return new LayoutMotionFade();
			case PageEffect.CustomFade:
				var fade = new LayoutMotionFade();
				var color = System.Drawing.Color.FromArgb(Settings.Get.BackColor);
				fade.Color = BELLERO.XnaUtil.From(color);
				fade.UseBk = true;
				return fade;
			case PageEffect.Scroll:
				return LayoutMotionPageScroll.IsOK() ? new LayoutMotionPageScroll(up) : new LayoutMotionScroll(up);
			case PageEffect.MonoFade:
				return LayoutMotionMono.IsOK() ? new LayoutMotionMono() : new LayoutMotionNone();
			case PageEffect.RippleFade:
				return LayoutMotionRipple.IsOK() ? new LayoutMotionRipple() : new LayoutMotionNone();
			case PageEffect.Wipe:
				return CreateWipe(up);
			case PageEffect.None:
				return new LayoutMotionNone();
			default:
				return new LayoutMotionOverlap();
			}
		}

		public static LayoutMotion CreateNone()
		{
			return new LayoutMotionNone();
		}

		public static LayoutMotion CreateLinear()
		{
			return new LayoutMotionLinear();
		}

		public static LayoutMotion CreateWipe(Boolean up)
		{
			if(!LayoutMotionWipe.IsOK()){
				return new LayoutMotionNone();
			}
			var option = Settings.Get.WipeOption;
			int angle = Settings.Get.WipeStart;
			if(option.HasFlag(WipeOption.Cyclic)){
				int step = Settings.Get.WipeStep;
				// A cyclic wipe adds a random multiple of step below 360 to the start angle; step
				// 90 gives count 4 and offsets of 0, 90, 180 or 270.
				int count = 359 / step + 1;
				angle += random.Next(count) * step;
			}else{
				// Each inversion option that applies flips dir. Backward paging on a right-opening
				// view with both options set therefore cancels out to no mirroring.
				Boolean dir = false;
				if(option.HasFlag(WipeOption.InvertOnBack)){
					if(up){
						dir = !dir;
					}
				}
				bool right = Settings.IsRightOpen(FormMain.Get.MainView.OpenMode);
				if(option.HasFlag(WipeOption.InvertOnRight)){
					if(right){
						dir = !dir;
					}
				}
				if(dir){
					BELLERO.AngleUtil.LineSymmetrize(ref angle);
				}
			}
			BELLERO.AngleUtil.Normalize(ref angle);
			return new LayoutMotionWipe(Math.Pow(2, Settings.Get.WipePower), Math.PI * angle / 180.0);
		}
	}
}
