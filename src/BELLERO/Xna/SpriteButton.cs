/*
 * Makes a sprite act as a clickable button, driven by mouse events and periodic ticks from its
 * parent control. A mouse down inside the sprite sets the pressed state. A mouse up raises Click
 * only if the button was pressed and the pointer is still inside, and then clears the pressed
 * state. Tick refreshes the hover state from the pointer position. Each state change accumulates
 * into a dirty flag that Draw clears, so the caller can redraw only when something changed; Draw
 * uses texture 1 while hovered and texture 0 otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using BELLERO.Xna;
using System.Diagnostics;

namespace BELLERO.Xna
{
	/// <summary>
	/// クリック可能なXNA UI パーツ
	/// </summary>
	public class SpriteButton : Sprite, IAnimatedWidget
	{
		public EventHandler Click; // イベントディスパッチャ

		protected System.Windows.Forms.Control parent; // ボタンを含む親コントロール

		protected bool push; // 押下状態か否か
		protected bool hit; // マウスポインタ位置が範囲内か否か

		protected bool dirty = true; // 再描画の必要性

		// 構築
		public SpriteButton(System.Windows.Forms.Control parent)
		{
			this.parent = parent;
		}


		// 押下状態か否か
		public bool IsPush { get { return push; } }

		// マウスポインタ位置が範囲内か否か
		public bool IsHit { get { return hit; } }


		// 再描画の必要性がある
		public bool IsDirty { get { return dirty; } }


		// マウスポインタ位置が範囲内か否か
		public bool HitTest(Control control, Microsoft.Xna.Framework.Vector2 pt)
		{
			if (parent == null)
				return false;
			// While the parent holds mouse capture and this button is not pressed, some other drag
			// is in progress, so hovering is not reported.
			if (parent.Capture && !push)
				return false; // 他のコントロールが計算中のとき

			return base.HitTest(pt);
		}

		// マウスポインタ位置が範囲内か否か
		public bool HitTest(Control control, System.Drawing.Point pt)
		{
			// Converts the Windows Forms point to an XNA vector and reuses the capture-aware test
			// above.
			return HitTest(parent, XnaUtil.Vector2(pt));
		}

		// 描画
		public override void  Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch o)
		{
			dirty = false;

			// Texture の決定
			TextureIndex = hit ? 1 : 0;

			// 描画
			base.Draw(o);
		}

		// クリック発生
		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		// Tick の発生
		public bool Tick(long tick, System.Drawing.Point pt)
		{
			bool b = HitTest(parent, pt);
			// dirty is combined with |= so it stays set until Draw clears it, even when a later
			// call reports no change.
			dirty |= Util.CompareSet(ref hit, b);

			return dirty;
		}

		// マウスダウンイベントの発生
		public bool OnMouseDown(object sender, MouseEventArgs e)
		{
			Microsoft.Xna.Framework.Vector2 pt = new Microsoft.Xna.Framework.Vector2(e.X, e.Y);

			// A press uses the sprite's plain HitTest, so it is detected even while the parent has
			// captured the mouse.
			bool b = HitTest(pt);
			dirty |= Util.CompareSet(ref hit, b);

			// マウスダウンしていない
            if (!b) return false;

			// マウスダウン処理
			dirty |= Util.CompareSet(ref push, true);
            return true;
		}

		// マウスアップイベントの発生
		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			Microsoft.Xna.Framework.Vector2 pt = new Microsoft.Xna.Framework.Vector2(e.X, e.Y);

			bool b = HitTest(pt);

            // A click needs both a press that began on this button and a release inside it;
            // releasing outside cancels without raising Click.
            if (push)
            {
                // マウスアップ処理
                if (b)
                {
                    OnClick(e);
                }
            }

			dirty |= Util.CompareSet(ref hit, b);
            // push is cleared only after the click check, so the check above still sees the
            // pressed state.
            dirty |= Util.CompareSet(ref push, false);
		}


		// ログ出力
		[Conditional("MSG_LOG")]
		protected void MsgPuts(string title)
		{
			Log.Puts(title);
		}
	}
}
