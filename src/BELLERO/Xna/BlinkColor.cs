/*
 * Animates a color that fades from MainColor to SubColor and back once every Period ticks,
 * optionally stopping after a set number of cycles. Start records the start tick and resets Color.
 * Each Tick call derives the current cycle and phase from the elapsed ticks, stores the blended
 * color in Color, and reports whether it changed. Once the cycle limit is reached, Tick holds
 * Color at MainColor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Point = System.Drawing.Point;

namespace BELLERO.Xna{

public class BlinkColor : IAnimatedWidget{

	// ---------------------------------------------------------------------
	// 指定回数の点滅を行うか(-1:無限) 
	public int Count = -1;

	// 注視するカラー値
	public Color Color = Color.White;
	public Color MainColor = Color.White;
	public Color SubColor = XnaUtil.AlphaColor(0);

	// 1サイクルの周期
	public long Period = 1000;
	protected bool start;
	protected long startTick;

	public void Start(long tick, int count){
		Count = count;
		Color = MainColor;
		start = true;
		startTick = tick;
	}
	public void SetLast(long tick, int count){
		// Only endless blinking is limited: the current cycle finishes and count more follow. For
		// example, with Period 1000 and 2500 ticks elapsed, the cycle is 2, so count 1 gives Count
		// 3 and the blinking stops at 3000.
		if(Count >= 0) return;
		long delta = tick - startTick;
		int cycle = (int)(delta / Period);
		Count = cycle + count;
	}

	// 描画状態を更新、更新を伴う場合は true を返す
	public bool Tick(long tick, Point pt){
		long delta = tick - startTick;
		int cycle = (int)(delta / Period);
		if(Count >= 0 && cycle >= Count)
			return Util.CompareSet(ref Color, MainColor);

		int phase = (int)(delta % Period);
		long half = Period / 2;
		double rate;
		// The rate forms a triangle wave, rising from 0 to 1 over the first half and falling back
		// over the second. With Period 1000, phases 250 and 750 both give 0.5.
		if(phase < half)
			rate = (double)phase / (double)half;
		else	rate = 1.0 - (double)(phase - half) / (double)half;
		return Util.CompareSet(ref Color, Linear(MainColor, SubColor, rate));
	}
	// ---------------------------------------------------------------------

	protected static Color Linear(Color c1, Color c2, double rate){
		return new Color(
			(int)Linear(c1.R, c2.R, rate),
			(int)Linear(c1.G, c2.G, rate),
			(int)Linear(c1.B, c2.B, rate),
			(int)Linear(c1.A, c2.A, rate));
	}
	protected static byte Linear(byte x0, byte x1, double rate){
		return (byte)((1.0-rate) * (double)x0 + rate * (double)x1);
	}
} // class

} // namespace
