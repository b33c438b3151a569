using System;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// Asks before dropped files are copied or moved by the shell (Settings.ConfirmDrop). OK lets the
	/// drop go on; with "Do not ask again" checked it also turns the question off.
	/// </summary>
	public partial class FormConfirmDrop : Form
	{
		public FormConfirmDrop()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(Font.SizeInPoints));
		}

		public new DialogResult ShowDialog(IWin32Window owner)
		{
			using (new ReferenceCounter(ModalCounter.Get)) {
				return base.ShowDialog(owner);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (checkBoxNoConfirm.Checked) Settings.Get.ConfirmDrop = false;
			DlgUtil.CloseOK(this);
		}
	}
}
