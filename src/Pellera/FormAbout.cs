/*
 * About dialog: an image, labels, the version from ReflectionUtil.AssemblyVersion in a read-only
 * text box, and a link that opens a URL through ShellUtil. Both ShowDialog overloads are hidden by
 * versions that hold a ModalCounter reference while the dialog is modal. The OK button is both the
 * accept and the cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	// バージョン情報
	class FormAbout : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxVersion;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabelHomepage;

		/// <summary>
		/// Disposes the designer's component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxVersion = new System.Windows.Forms.TextBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Image = global::Pellera.Properties.Resources._48;
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// textBoxVersion
			// 
			this.textBoxVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
			this.textBoxVersion.Name = "textBoxVersion";
			this.textBoxVersion.ReadOnly = true;
			this.textBoxVersion.TabStop = false;
			// 
			// labelVersion
			// 
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// linkLabelHomepage
			// 
			resources.ApplyResources(this.linkLabelHomepage, "linkLabelHomepage");
			this.linkLabelHomepage.Name = "linkLabelHomepage";
			this.linkLabelHomepage.TabStop = true;
			this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHomepage_LinkClicked);
			// 
			// FormAbout
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.Controls.Add(this.linkLabelHomepage);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.textBoxVersion);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FormAbout_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//==========================================================================================
		// コンストラクタ
		public FormAbout()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			textBoxVersion.Text = string.Format("{0}. {1}. {2}. {3}", 
				ReflectionUtil.AssemblyVersion().Major,
				ReflectionUtil.AssemblyVersion().Minor,
				ReflectionUtil.AssemblyVersion().Build,
				ReflectionUtil.AssemblyVersion().Revision);

			// フォント
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
		}

		//==========================================================================================
		// オーバーライド

		#region ShowDialog() - ダイアログ状態フラグを操作しながら、ダイアログを表示する

		public new DialogResult ShowDialog()
		{
			// The ReferenceCounter lives for the modal loop and is disposed when ShowDialog
			// returns or throws.
			using (new ReferenceCounter(ModalCounter.Get)) return base.ShowDialog();
		}

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// Same as above, with an owner window.
			using (new ReferenceCounter(ModalCounter.Get)) return base.ShowDialog(owner);
		}
		#endregion

		//==========================================================================================
		// イベントハンドラ

		private void FormAbout_Shown(object sender, EventArgs e) {
			// Focus moves to the OK button once the dialog is shown.
			buttonOK.Focus();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The result is set to OK explicitly before closing.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void linkLabelHomepage_LinkClicked(object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ShellUtil.OpenUrl(this, sender as LinkLabel);
		}

		private void linkLabelIjg_LinkClicked(object sender,
			LinkLabelLinkClickedEventArgs e)
		{
			ShellUtil.OpenUrl(this, sender as LinkLabel,
				Properties.Resources.StringUrlIjg);
		}
	}
}
