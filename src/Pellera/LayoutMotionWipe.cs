/*
 * Wipe transition drawn by the "wipe" shader effect. SetTheta turns the wipe direction into
 * coefficients a, b and c, SetPower sets the edge width, and SetParameters feeds the position on
 * stage 1 onward. The effect and its parameters are static and shared, so LoadContent must run
 * before any constructor, and setting direction or power on one instance changes it for all.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	class LayoutMotionWipe : LayoutMotion2StageEffect
	{
		protected double theta;
		protected double power;
		protected double alpha;
		protected static Effect wipe;
		protected static EffectParameter aParam;
		protected static EffectParameter bParam;
		protected static EffectParameter cParam;
		protected static EffectParameter posParam;
		protected static EffectParameter powerParam;

		public LayoutMotionWipe() : base(wipe)
		{
			SetPower(10.0);
			SetTheta(-System.Math.PI / 2.0);
		}

		public LayoutMotionWipe(double power, double theta) : base(wipe)
		{
			SetPower(power);
			SetTheta(theta);
		}

		public void SetPower(double power)
		{
			this.power = power;
			// alpha is the margin that SetParameters adds to each end of the position range; for
			// example, power 10 gives ln 255 / 10 ≈ 0.554.
			this.alpha = System.Math.Log(255.0) / power;
			LayoutMotionWipe.powerParam.SetValue((float)power);
		}

		public void SetTheta(double theta)
		{
			this.theta = theta;
			int deg = (int)(theta * 180.0 / System.Math.PI);
			BELLERO.AngleUtil.Normalize(ref deg);
			double tan, a, b, c;

			// deg / 45 picks the octant, and each case scales by 1 / (1 + tan). For example, theta
			// π/6 gives tan ≈ 0.577, a ≈ 0.634, b ≈ 0.366 and c = 0. Any other value returns and
			// keeps the previous coefficients.
			switch (deg / 45)
			{
				case 0:
					tan = System.Math.Tan(theta);
					a = 1.0 / (1.0 + tan);
					b = tan / (1.0 + tan);
					c = 0.0;
					break;

				case 1:
					tan = 1.0 / System.Math.Tan(theta);
					a = tan / (1.0 + tan);
					b = 1.0 / (1.0 + tan);
					c = 0.0;
					break;

				case 2:
					tan = System.Math.Tan(theta - System.Math.PI / 2.0);
					a = -(tan / (1.0 + tan));
					b = 1.0 / (1.0 + tan);
					c = tan / (1.0 + tan);
					break;

				case 3:
					tan = System.Math.Tan(System.Math.PI - theta);
					a = -(1.0 / (1.0 + tan));
					b = tan / (1.0 + tan);
					c = 1.0 / (1.0 + tan);
					break;

				case 4:
					tan = System.Math.Tan(theta - System.Math.PI);
					a = -(1.0 / (1.0 + tan));
					b = -(tan / (1.0 + tan));
					c = 1.0;
					break;

				case 5:
					tan = System.Math.Tan(System.Math.PI * 3.0 / 2.0 - theta);
					a = -(tan / (1.0 + tan));
					b = -(1.0 / (1.0 + tan));
					c = 1.0;
					break;

				case 6:
					tan = System.Math.Tan(theta - System.Math.PI * 3.0 / 2.0);
					a = tan / (1.0 + tan);
					b = -(1.0 / (1.0 + tan));
					c = 1.0 / (1.0 + tan);
					break;

				case 7:
					tan = System.Math.Tan(System.Math.PI * 2.0 - theta);
					a = 1.0 / (1.0 + tan);
					b = -(tan / (1.0 + tan));
					c = tan / (1.0 + tan);
					break;

				default:
					return;
			}

			LayoutMotionWipe.aParam.SetValue((float)a);
			LayoutMotionWipe.bParam.SetValue((float)b);
			LayoutMotionWipe.cParam.SetValue((float)c);
		}

		protected override bool SetParameters(int stage, SpriteBatch o, Microsoft.Xna.Framework.Graphics.Texture2D tx)
		{
			if (stage == 0)
			{
				return false;
			}

			// Maps Pos 0..1 onto -alpha..1 + alpha; for example, alpha 0.5 gives -0.5 at Pos 0 and
			// 1.5 at Pos 1.
			LayoutMotionWipe.posParam.SetValue((float)(this.Pos * (1.0 + 2.0 * alpha) - alpha));
			return true;
		}

		public static void LoadContent(Microsoft.Xna.Framework.Content.ContentManager content)
		{
			wipe = content.Load<Effect>("wipe");
			aParam = wipe.Parameters["a"];
			bParam = wipe.Parameters["b"];
			cParam = wipe.Parameters["c"];
			posParam = wipe.Parameters["pos"];
			powerParam = wipe.Parameters["power"];
		}

		public static bool IsOK()
		{
			return (wipe != null);
		}
	}
}
