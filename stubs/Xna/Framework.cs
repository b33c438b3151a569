// Stand-in for XNA 4.0 (Microsoft.Xna.Framework), which can't be had here: only the value types the
// program calls, written for this project.
using System;

namespace Microsoft.Xna.Framework {
	/// <summary>A colour of four bytes; the int constructor clamps each channel to 0..255.</summary>
	public struct Color {
		public Color(int r, int g, int b, int a) {
			R = Clamp(r);
			G = Clamp(g);
			B = Clamp(b);
			A = Clamp(a);
		}
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }
		public byte A { get; set; }
		public static Color White { get { return new Color(255, 255, 255, 255); } }

		internal System.Drawing.Color ToDrawing() {
			return System.Drawing.Color.FromArgb(A, R, G, B);
		}
		static byte Clamp(int x) {
			return (byte)Math.Max(0, Math.Min(255, x));
		}
	}

	public struct Vector2 {
		public float X;
		public float Y;
		public Vector2(float x, float y) {
			X = x;
			Y = y;
		}
		public static Vector2 Zero { get { return new Vector2(0, 0); } }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31); }
	}

	public struct Rectangle {
		public int X;
		public int Y;
		public int Width;
		public int Height;
		public Rectangle(int x, int y, int width, int height) {
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	/// <summary>A 4x4 matrix, row-major (M11..M14 is the first row).</summary>
	public struct Matrix {
		readonly float[] m;
		public Matrix(float m11, float m12, float m13, float m14, float m21, float m22, float m23, float m24,
				float m31, float m32, float m33, float m34, float m41, float m42, float m43, float m44) {
			m = new float[] { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, m41, m42, m43, m44 };
		}
		Matrix(float[] m) {
			this.m = m;
		}
		/// <summary>The product matrix1 × matrix2.</summary>
		public static Matrix Multiply(Matrix matrix1, Matrix matrix2) {
			float[] r = new float[16];
			for (int i = 0; i < 4; i++) {
				for (int j = 0; j < 4; j++) {
					for (int k = 0; k < 4; k++) {
						r[i * 4 + j] += matrix1.m[i * 4 + k] * matrix2.m[k * 4 + j];
					}
				}
			}
			return new Matrix(r);
		}
	}
}
