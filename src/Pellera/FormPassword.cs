/*
 * Modal prompt that shows a read-only path and asks for a password. OK stores the typed text in
 * Password and closes with DialogResult.OK, Cancel closes with Cancel, and Cancel All closes with
 * Abort so the caller can tell "skip this one" from "stop everything". Every ShowDialog overload
 * holds a BELLERO.ReferenceCounter on ModalCounter.Get while the dialog is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pellera
{
    public partial class FormPassword : Form
    {
        public string Password;

        public FormPassword()
        {
            InitializeComponent();

            BELLERO.FontUtil.ChangeFontUseAscent(this, BELLERO.FontPool.Get.GetFont(this.Font.SizeInPoints));
        }

        /// <summary>
        /// This hides Form.ShowDialog rather than overriding it, so the counter is only held when
        /// the call is made through a FormPassword reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            using (new BELLERO.ReferenceCounter(BELLERO.ModalCounter.Get)) {
                return base.ShowDialog();
            }
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            using (new BELLERO.ReferenceCounter(BELLERO.ModalCounter.Get)) {
                return base.ShowDialog(owner);
            }
        }

        public DialogResult ShowDialog(IWin32Window owner, string path)
        {
            this.textBoxPath.Text = path;
            return ShowDialog(owner);
        }

        private void FormPassword_Load(object sender, EventArgs e)
        {
            // The height is locked to the designed height, while the width may grow without bound
            // but never shrink below the designed width.
            this.MaximumSize = new Size(Int32.MaxValue, this.Size.Height);
            this.MinimumSize = new Size(this.Size.Width, this.Size.Height);
        }

        private void CloseDialog(DialogResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Password is only assigned here, so after Cancel or Abort it keeps whatever value it
            // held before.
            this.Password = this.textBoxPassword.Text;
            CloseDialog(System.Windows.Forms.DialogResult.OK);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            CloseDialog(System.Windows.Forms.DialogResult.Cancel);
        }

        private void buttonCancelAll_Click(object sender, EventArgs e)
        {
            CloseDialog(System.Windows.Forms.DialogResult.Abort);
        }
    }
}
