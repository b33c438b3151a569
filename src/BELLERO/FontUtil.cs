/*
 * Replaces a form's font while controlling how the form rescales. Both methods turn AutoScaleMode
 * off while the font is assigned, so the assignment causes no automatic scaling, and restore it
 * afterwards. ChangeFontUseAscent then applies its own scale factor.
 */
namespace BELLERO {
using System.Drawing;
using System.Windows.Forms;

public static class FontUtil {

	public static void ChangeFontNoSize(ContainerControl form, Font font) {
		AutoScaleMode asm = form.AutoScaleMode;
		form.AutoScaleMode = AutoScaleMode.None;
		form.Font = font;
		form.AutoScaleMode = asm;
	}

	public static void ChangeFontUseAscent(ContainerControl form, Font font) {
		AutoScaleMode asm = form.AutoScaleMode;
		form.AutoScaleMode = AutoScaleMode.None;
		using (Graphics g = form.CreateGraphics()) {
			Font oldFont = form.Font;
			Font newFont = font;
			// Width scale comes from measuring the same glyph in both fonts, height scale from the
			// ratio of cell ascents; e.g. ascents 9 and 12 give a vertical factor of about 1.33.
			float oldAscent = GetCellAscent(oldFont);
			SizeF oldSize = g.MeasureString("あ", oldFont);
			float newAscent = GetCellAscent(newFont);
			SizeF newSize = g.MeasureString("あ", newFont);
			SizeF scale = new SizeF();
			scale.Width = newSize.Width / oldSize.Width;
			scale.Height = newAscent / oldAscent;
			form.Font = newFont;
			form.Scale(scale);
		}
		form.AutoScaleMode = asm;
	}

	public static float GetCellAscent(Font font) {
		FontStyle fs = font.Style;
		FontFamily family = font.FontFamily;
		// Converts the family's ascent from design units to the font's size by dividing by the em
		// height.
		return font.Size * family.GetCellAscent(fs) / (float)family.GetEmHeight(fs);
	}

}
}
