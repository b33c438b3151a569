/*
 * Tells a key's first press apart from auto-repeated key-down messages.
 */
namespace BELLERO {
using System;
using System.Windows.Forms;

public static class MessageUtil {

	public static bool IsImmediateKeyDown(IntPtr lParam) {
		uint l = PtrUtil.ToUint(lParam);
		// Bit 30 of a key-down lParam is the previous key state; zero means the key was up before,
		// so this is a fresh press.
		return ((l >> 30) & 0x01) == 0;
	}

	public static bool IsImmediateKeyDown(ref Message msg) {
		if (msg.Msg != (int)WM.KEYDOWN) {
			return false;
		}
		return IsImmediateKeyDown(msg.LParam);
	}

}
}
