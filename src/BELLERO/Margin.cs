/*
 * Six-value integer margin: four edge sizes plus X and Y values, which this code only stores,
 * converts and scales. It converts to and from a six-element array in the order Left, Top, Right,
 * Bottom, X, Y. It grows or shrinks rectangles by the edge values and scales all six values by a
 * ratio.
 */
namespace BELLERO {
using System.Windows.Forms;
using System.Drawing;

public struct Margin {
	public int Left;
	public int Top;
	public int Right;
	public int Bottom;
	public int X;
	public int Y;

	public Margin(int value) {
		this.Left = value;
		this.Top = value;
		this.Right = value;
		this.Bottom = value;
		this.X = value;
		this.Y = value;
	}

	public Margin(int Left, int Top, int Right, int Bottom, int X, int Y) {
		this.Left = Left;
		this.Top = Top;
		this.Right = Right;
		this.Bottom = Bottom;
		this.X = X;
		this.Y = Y;
	}

	/// <summary>
	/// Fields are zeroed first because a struct constructor must assign every field before calling
	/// an instance method; an array with fewer than six values leaves the remaining fields at zero.
	/// </summary>
	public Margin(int[] values) {
		this.Left = 0;
		this.Top = 0;
		this.Right = 0;
		this.Bottom = 0;
		this.X = 0;
		this.Y = 0;

		SetArray(values);
	}

	public static Margin Zero { get { return new Margin(0, 0, 0, 0, 0, 0); } }

	public int[] ToArray() {
		int[] values = new int[6];
		values[0] = this.Left;
		values[1] = this.Top;
		values[2] = this.Right;
		values[3] = this.Bottom;
		values[4] = this.X;
		values[5] = this.Y;
		return values;
	}

	/// <summary>
	/// Assigns fields in order and stops when the array runs out, leaving later fields unchanged;
	/// an empty array throws, because Left is read before any length check.
	/// </summary>
	public void SetArray(int[] a) {
		int max = a.Length;
		int i = 0;
		this.Left = a[i++];
		if (i >= max) { return; }
		this.Top = a[i++];
		if (i >= max) { return; }
		this.Right = a[i++];
		if (i >= max) { return; }
		this.Bottom = a[i++];
		if (i >= max) { return; }
		this.X = a[i++];
		if (i >= max) { return; }
		this.Y = a[i++];
	}

	/// <summary>
	/// Moves the left and top edges outward and widens by both sides; margin 2,3,4,5 on
	/// (10,10,100,50) gives (8,7,106,58). Deflate does the reverse on a RectangleF.
	/// </summary>
	public void Inflate(ref Rectangle rect) {
		rect.X -= this.Left;
		rect.Width += this.Left + this.Right;
		rect.Y -= this.Top;
		rect.Height += this.Top + this.Bottom;
	}

	public void Deflate(ref RectangleF rect) {
		rect.X += this.Left;
		rect.Width -= this.Left + this.Right;
		rect.Y += this.Top;
		rect.Height -= this.Top + this.Bottom;
	}

	/// <summary>
	/// Multiplies before dividing in integers, so results truncate toward zero; Left 5 scaled by
	/// 3/2 becomes 7.
	/// </summary>
	public Margin MulDiv(int mul, int div) {
		Margin m;
		m.Left = this.Left * mul / div;
		m.Top = this.Top * mul / div;
		m.Right = this.Right * mul / div;
		m.Bottom = this.Bottom * mul / div;
		m.X = this.X * mul / div;
		m.Y = this.Y * mul / div;
		return m;
	}
}
}
