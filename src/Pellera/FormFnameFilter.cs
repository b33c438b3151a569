using System;
using System.Windows.Forms;

using BELLERO;

namespace Pellera
{
	/// <summary>
	/// Adds a named file-name filter to FilterSetting, or edits the one at FilterIndex. On OK the
	/// name and regex are checked by FilterSetting and written into it; a refused entry keeps the
	/// dialog open.
	/// </summary>
	public partial class FormFnameFilter : Form
	{
		public FnameFilterSetting FilterSetting;
		// -1 adds a new filter.
		public int FilterIndex = -1;

		public FormFnameFilter()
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

		/// <summary>
		/// Throws when the name is empty or taken by another filter, or the regex is empty or
		/// invalid; nothing is written then.
		/// </summary>
		public void SetFilter(string name, string regex)
		{
			FilterSetting.CheckName(name, FilterIndex, textBoxName);
			FilterSetting.CheckRegex(regex, textBoxRegex);
			if (FilterIndex < 0) {
				FilterSetting.Push(name, regex);
			} else {
				FilterSetting.Items[FilterIndex].Name = name;
				FilterSetting.Items[FilterIndex].Regex = regex;
			}
		}

		private void FormFnameFilter_Load(object sender, EventArgs e)
		{
			if (FilterIndex >= 0) {
				textBoxName.Text = FilterSetting.Items[FilterIndex].Name;
				textBoxRegex.Text = FilterSetting.Items[FilterIndex].Regex;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (DlgUtil.UpdateData(this, () => SetFilter(textBoxName.Text, textBoxRegex.Text))) {
				DlgUtil.CloseOK(this);
			}
		}
	}
}
