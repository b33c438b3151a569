/*
 * Registration dialog that shows the remaining trial period or the registered state. It accepts a
 * product key and closes with OK once RegistManager accepts it, or with Cancel unless a Skipping
 * handler vetoes. Designer label texts serve as format strings, so they are read before being
 * overwritten, and the greeting is filled in on Load. ShowDialog is hidden so each modal showing
 * is counted through ModalCounter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using BELLERO.Properties;


namespace BELLERO
{
    /// <summary>
    /// 登録画面
    /// </summary>
    public partial class FormRegist : Form
    {
        // event
        public event CancelEventHandler Skipping;

        protected string expiredText;
        protected string remainFormat;
        protected string greetingFormat;

        public FormRegist()
        {
            InitializeComponent();

            // テキスト
            expiredText = Resources.StringRegistExpired;
            StrUtil.CopyIf(ref expiredText, AppInfo.ExpiredText);

            // Read before labelRemain.Text is overwritten below; the designer text is the format
            // that receives the remaining period.
            remainFormat = labelRemain.Text;
            StrUtil.CopyIf(ref remainFormat, AppInfo.RemainText);

            greetingFormat = labelGreeting.Text;    // ここに保存した文字列を書き換えながら後で設定する

            // 残り期間算出
            string remain = PeriodManager.Get.CalcRemainText();

            // 表示
            if (RegistManager.Get.Registered)
            {
                // Cases are checked in order: registered wins, then the crack flag and a null
                // period both show the expired text, otherwise the formatted period is shown.
                labelRemain.Text = Resources.StringRegistered;
            }
            else if (PeriodManager.Get.IsCrack)
            {
                labelRemain.Text = expiredText;
            }
            else if (remain == null)
            {
                labelRemain.Text = expiredText;
            }
            else
            {
                labelRemain.Text = string.Format(remainFormat, remain);
            }

            // フォント調整
            FontUtil.ChangeFontNoSize(this, FontPool.Get.GetFont(Font.SizeInPoints));
        }

        #region form

        private void FormRegist_Load(object sender, EventArgs e)
        {
            if (AppInfo.FormIcon != null)
            {
                Icon = AppInfo.FormIcon;
            }

            if (AppInfo.Image48 != null)
            {
                pictureBox.Image = AppInfo.Image48;
            }

            // テキスト
            labelGreeting.Text = string.Format(greetingFormat, AppInfo.DisplayName);
            linkLabelBuy.Text = AppInfo.RegistUrl;
        }

        #endregion

        #region show

        // こいつらのインスタンスには、モーダル表示用の他は使用しないこと

        public new DialogResult ShowDialog()
        {
            // The new keyword hides Form.ShowDialog, so counting happens only when called through
            // a FormRegist reference. The counter is held for the whole modal run and released on
            // return or exception.
            using (new ReferenceCounter(ModalCounter.Get))
            {
                return base.ShowDialog();
            }
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            using (new ReferenceCounter(ModalCounter.Get))
            {
                return base.ShowDialog(owner);
            }
        }

        #endregion
      
        #region event

        /// <summary>
        /// MOD_[2012/4/26] 正しい動かし方
        /// </summary>
        /// <param name="result"></param>
        private void CloseDialog(DialogResult result)
        {
            // Setting DialogResult ends a modal dialog; the explicit Close also closes the form
            // when it is shown modeless.
            DialogResult = result;

            // MOD_[2009/12/31] モードレス対応....  
            Close();
        }


        /// <summary>
        /// ■キャンセル
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Any Skipping handler can keep the dialog open by setting Cancel.
            if (Skipping != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                Skipping(this, args);
                if (args.Cancel)
                {
                    // キャンセル
                    return;
                }
            }

            CloseDialog(DialogResult.Cancel);
        }


        /// <summary>
        /// ■登録
        /// </summary>
        private void buttonRegist_Click(object sender, EventArgs e)
        {
            //登録状態にする
            Regex r = new Regex("[ 　\t\r\n]");
            // Removes ASCII spaces, full-width spaces, tabs and line breaks anywhere in the pasted
            // key before it is checked.
            string pw = r.Replace(textBoxPassword.Text, "");
            if (!RegistManager.Get.SetPassword(pw, this))
            {
                // A rejected key leaves the dialog open for another try.
                new FormError().ShowDialog(this, Resources.StringErrWrongProductKey);
                return;
            }
            new FormRegistered().ShowDialog(this);

            // MOD_[2012/4/26] 正しい動かし方
            CloseDialog(DialogResult.OK);
        }

        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shared by both link labels; the clicked label is passed on.
            ShellUtil.OpenUrl(this, sender as LinkLabel);
        }

        #endregion

        private void FormRegist_Shown(object sender, EventArgs e)
        {
            textBoxPassword.Focus();
        }

    }

}
