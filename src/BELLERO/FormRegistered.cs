/*
 * Modal dialog that shows an image and a label from designer resources. It takes its icon and
 * picture from AppInfo when they are set, and switches to the pooled default font at the size the
 * designer gave.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BELLERO {
	/// <summary>感謝ダイアログ</summary>
	public class FormRegistered : Form {
		private IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOk;

		/// <summary>コンストラクタ</summary>
		public FormRegistered() {
			InitializeComponent();

			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
		}

		/// <summary>モーダル処理。
		/// 何かの原因でTopMostが解除されていたら、再設定をしてください</summary>
		public new DialogResult ShowDialog() {
			// The modal counter is held only while the dialog is open; because these methods hide
			// rather than override, calls through a plain Form reference skip it.
			using (new ReferenceCounter(ModalCounter.Get))
				return base.ShowDialog();
		}

		/// <summary>モーダル処理。
		/// 何かの原因でTopMostが解除されていたら、再設定をしてください</summary>
		public new DialogResult ShowDialog(IWin32Window owner) {
			using (new ReferenceCounter(ModalCounter.Get))
				return base.ShowDialog(owner);
		}

		private void FormRegistered_Load(object sender, EventArgs e) {
			// メインアプリのアイコンも登録する
			if (AppInfo.FormIcon != null)
				Icon = AppInfo.FormIcon;

			// 画像を登録する
			if (AppInfo.RegisteredImage != null)
				pictureBox.Image = AppInfo.RegisteredImage;
		}

		/// <summary>
		/// The button is both AcceptButton and CancelButton, so Enter and Escape also end the
		/// dialog.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e) {
			Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegistered));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// FormRegistered
			// 
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOk;
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRegistered";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormRegistered_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
