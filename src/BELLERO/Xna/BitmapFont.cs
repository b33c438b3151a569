/*
 * Renders text on an XNA SpriteBatch from one texture per character. Characters are registered
 * with AddChar along with their A and C values. All characters must share one height, which is
 * taken from the first bitmap. MeasureText sums per-character values to size a string, and the
 * aligned DrawText overload uses that size to place the string and then draws it glyph by glyph.
 */
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using BELLERO.Properties;
using System;
using Rectangle = System.Drawing.Rectangle;
using Color = Microsoft.Xna.Framework.Color;
namespace BELLERO.Xna {
public class BitmapFont : IDisposable {
    public int H;
    protected Dictionary<char, BitmapFontChar> chars;
    public BitmapFont() {
        chars = new Dictionary<char, BitmapFontChar>();
    }
    // 終了関連
    public virtual void Dispose() {
        ReleaseTextures();
    }
    public virtual void ReleaseTextures() {
        // 全キャラの画像資源を解放する
        foreach (BitmapFontChar c in chars.Values) {
            c.Dispose();
        }
        chars.Clear();
    }
    public void AddChar(char ch, GraphicsDevice gd, Bitmap bitmap,
            int a, int c) {
        BitmapFontChar b;
        // Replacing a character disposes its previous entry first.
        if (chars.TryGetValue(ch, out b)) {
            b.Dispose();
        }
        chars[ch] = new BitmapFontChar(gd, bitmap, a, c);
        // すべての文字の高さを一定に保つことを確認する
        if (H == 0) {
            H = bitmap.Height;
        } else if (H != bitmap.Height) {
            throw new Exception(string.Format(
                Resources.StringErrDifferentHeight, ch));
        }
    }
    // テキストのサイズを測る
    public Size MeasureText(string text) {
        // The width sums B of every character, A of each character but the first, and C of each
        // but the last. With a having A 1, B 5, C 2 and b having A 1, B 6, C 2, "ab" gives 5+2+1+6
        // = 14. An unregistered character throws.
        int width = 0;
        int count = text.Length;
        for (int i = 0; i < count; i++) {
            BitmapFontChar c;
            if (!chars.TryGetValue(text[i], out c)) {
                throw new Exception(string.Format(
                    Resources.StringErrInvalidChar, text[i]));
            }
            if (i > 0) { width += c.A; }
            width += c.B;
            if (i < count - 1) { width += c.C; }
        }
        return new Size(width, H);
    }
    public void DrawText(SpriteBatch o, string text, int x, int y,
            Color clr) {
        // Each glyph is drawn at the running x; A is added before every glyph but the first, and B
        // and C are added after each.
        int tx = x;
        int count = text.Length;
        for (int i = 0; i < count; i++) {
            BitmapFontChar c;
            if (!chars.TryGetValue(text[i], out c)) {
                throw new Exception(string.Format(
                    Resources.StringErrInvalidChar, text[i]));
            }
            if (i > 0) { tx += c.A; }
            o.Draw(c.Texture, new Vector2(tx, y), clr);
            tx += c.B;
            tx += c.C;
        }
    }
    public void DrawText(SpriteBatch o, string text, Rectangle rect,
            StringAlignment valign, StringAlignment halign, Color clr) {
        Size size = MeasureText(text);
        // Text larger than the rectangle in either direction is not drawn.
        if (rect.Width < size.Width) { return; }
        if (rect.Height < size.Height) { return; }
        int x = SizeUtil.CalcPos(rect.X, rect.Width,
            size.Width, halign);
        int y = SizeUtil.CalcPos(rect.Y, rect.Height,
            size.Height, valign);
        DrawText(o, text, x, y, clr);
    }
}
}
