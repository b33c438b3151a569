/*
 * Holds three small helpers: routines that move a 32-bit unsigned value through unmanaged memory
 * one byte at a time, an exception carrying a name and an INSTALLSTATE, and a fixed-size modal
 * dialog that asks a yes/no question or shows an OK notice. QueryYesNo or QueryOK fills the
 * dialog's text and icon and fits the layout with RecalcLayout. It then blocks in ShowDialog while
 * a reference on ModalCounter.Get is held.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELLERO
{
	// https://msdn.microsoft.com/en-us/library/twhs0x01.aspx
	public class Memory {

		// 32bit
		public static void WriteUint(IntPtr ptr, uint value) {
			// Writes the lowest byte first at offset 0, so the layout is little-endian whatever
			// the host order: 0x12345678 becomes bytes 78 56 34 12 at offsets 0 to 3.
			Marshal.WriteByte(ptr, 0, (byte)value); value >>= 8;
			Marshal.WriteByte(ptr, 1, (byte)value); value >>= 8;
			Marshal.WriteByte(ptr, 2, (byte)value); value >>= 8;
			Marshal.WriteByte(ptr, 3, (byte)value);
		}
		
		public static uint ReadUint(IntPtr ptr) {
			uint value = 0;
			// Reads from offset 3 down to 0 and shifts left after each byte, so it is the exact
			// inverse of WriteUint: bytes 78 56 34 12 give back 0x12345678.
			value |= Marshal.ReadByte(ptr, 3); value <<= 8;
			value |= Marshal.ReadByte(ptr, 2); value <<= 8;
			value |= Marshal.ReadByte(ptr, 1); value <<= 8;
			value |= Marshal.ReadByte(ptr, 0);
			return value;
		}
	}

	//------------------------------
	
	public class InstallStateException : Exception
	{
		public string name;
		public INSTALLSTATE state;

		public string Name { get { return name; } }
		public INSTALLSTATE State { get { return state; } }
		public InstallStateException(string name, INSTALLSTATE state) {
			this.name = name;
			this.state = state;
		}
		public override string Message {
			get {
				// Only the name goes into the text; the state is reachable through State but is
				// not shown.
				return string.Format(Properties.Resources.StringErrorInstallState, name);
			}
		}
	}

	//------------------------------
	
	/// <summary>Modal-Dialog handling.</summary>
	public class FormQuery : Form {
		private System.ComponentModel.IContainer components = null;
		
		private Button buttonNo;
		private Button buttonYes;
		private TextBox textBox;
		private PictureBox pictureBox;

		#region WinForm Designer

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuery));
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonYes = new System.Windows.Forms.Button();
			this.textBox = new System.Windows.Forms.TextBox();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();

			// buttonNo
			resources.ApplyResources(this.buttonNo, "buttonNo");
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.UseVisualStyleBackColor = true;
			this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);

			// buttonYes
			resources.ApplyResources(this.buttonYes, "buttonYes");
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.UseVisualStyleBackColor = true;
			this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);

			// textBox
			resources.ApplyResources(this.textBox, "textBox");
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox.Name = "textBox";
			this.textBox.ReadOnly = true;
			this.textBox.TabStop = false;
			
			// pictureBox
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			
			// $this
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormQuery";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		enum Type {
			OK,
			YesNo,
		}
		Type type = Type.YesNo;

		public FormQuery() {
			// need first
			InitializeComponent();

			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(base.Font.SizeInPoints));
		}

		void RecalcLayout() {
			Size rectBox = textBox.Size;
			Size textSize = textBox.PreferredSize;
			// textBox を一行に収められるか
			int fillWidth = textSize.Width - rectBox.Width;
			if (fillWidth > 0) {
				if (Width + fillWidth <= 600) {
					Width += fillWidth;
				}
				else {
					Width = 600;
				}
			}
			// 通常の textBox.PreferredSize は余分を返すので
			// graphics.MeasureString を使う
			Graphics g = textBox.CreateGraphics();
			Size numSize = DrawingUtil.Ceiling(g.MeasureString(textBox.Text, textBox.Font, textBox.Width));
			// textBox を縦に揃える
			int fillTop = 0;
			if (numSize.Height < pictureBox.Height) {
				// Text 20 high beside a 32-high picture moves the box down by 6, so both share the
				// same centre line.
				fillTop = (pictureBox.Height - numSize.Height) / 2; // 図の真ん中へ
			}
			// textBox を図に収める
			int height = Math.Max(numSize.Height, pictureBox.Height);
			// The form grows or shrinks by the difference between the taller of text and picture
			// and the box's old height.
			Height = Height + height - rectBox.Height;
			textBox.Top += fillTop;
		}
		
		public DialogResult QueryYesNo(IWin32Window owner, string text) {
			using (new ReferenceCounter(ModalCounter.Get)) {
				if (AppInfo.FormIcon != null) {
					Icon = AppInfo.FormIcon;
				}
				type = Type.YesNo;
				// With no owner the dialog gets its own taskbar button.
				ShowInTaskbar = (owner == null);
				textBox.Text = text;
				pictureBox.Image = SystemIcons.Question.ToBitmap();
				RecalcLayout();
				return ShowDialog(owner);
			}
		}
		public static DialogResult QueryYesNoS(IWin32Window owner, string text) {
			var dialog = new FormQuery();
			return dialog.QueryYesNo(owner, text);
		}

		public DialogResult QueryOK(IWin32Window owner, string text) {
			using (new ReferenceCounter(ModalCounter.Get)) {
				if (AppInfo.FormIcon != null) {
					Icon = AppInfo.FormIcon;
				}
				type = Type.OK;
				ShowInTaskbar = (owner == null);
				textBox.Text = text;
				pictureBox.Image = SystemIcons.Information.ToBitmap();
				// Only one button remains, so Yes is centred across the client area and No is
				// hidden.
				buttonYes.Location = SizeUtil.CenteringX(ClientRectangle, buttonYes.Bounds);
				buttonNo.Visible = false;
				RecalcLayout();
				return ShowDialog(owner);
			}
		}

		private void CloseDialog(DialogResult result) {
			DialogResult = result;
			Close();
		}
		
		void buttonYes_Click(object sender, EventArgs e) {
			// Yes maps to Yes or OK and No maps to No or Cancel, depending on which query opened
			// the dialog.
			switch (type) {
			case Type.YesNo: CloseDialog(DialogResult.Yes); break;
			case Type.OK:    CloseDialog(DialogResult.OK); break;
			}
		}

		void buttonNo_Click(object sender, EventArgs e) {
			switch (type) {
			case Type.YesNo: CloseDialog(DialogResult.No); break;
			case Type.OK:    CloseDialog(DialogResult.Cancel); break;
			}
		}
	}
}
