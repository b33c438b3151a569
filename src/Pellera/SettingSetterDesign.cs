/*
 * Binds the design settings (frame type and active frame type) to two combo boxes on the settings
 * form. Items are added in enum order, so each selected index converts straight to the enum value.
 * SetSettings must be called before UpdateCtrl or UpdateData.
 */
using BELLERO;
using System.Windows.Forms;

namespace Pellera {
	class SettingSetterDesign : SettingSetter {
		private FormSettings form;
		private ComboBox comboBoxFrameType;
		private ComboBox comboBoxActiveFrameType;
		private Settings settings;

		public SettingSetterDesign(FormSettings form, ComboBox comboBoxFrameType, ComboBox comboBoxActiveFrameType) {
			this.form = form;
			this.comboBoxFrameType = comboBoxFrameType;
			this.comboBoxActiveFrameType = comboBoxActiveFrameType;

			// The order of these items must match the numeric order of FrameType and
			// ActiveFrameType, because the selected index and the enum value are cast to each
			// other directly.
			comboBoxFrameType.Items.Add(Properties.Resources.StringFrameTypeNone);
			comboBoxFrameType.Items.Add(Properties.Resources.StringFrameTypeShadow);
			comboBoxFrameType.Items.Add(Properties.Resources.StringFrameTypePhoto);
			comboBoxActiveFrameType.Items.Add(Properties.Resources.StringActiveFrameTypeWhiteLight);
			comboBoxActiveFrameType.Items.Add(Properties.Resources.StringActiveFrameTypeBlueLight);
		}

		public override void SetSettings(object settings) {
			// Any object that is not a Settings leaves this field null, and the later update calls
			// will then fail.
			this.settings = settings as Settings;
		}

		/// <summary>
		/// Both combos are enabled or disabled together, based on ProductManager.Get.CanDesign().
		/// </summary>
		public override void UpdateEnableCtrl() {
			bool enable = ProductManager.Get.CanDesign();
			comboBoxFrameType.Enabled = enable;
			comboBoxActiveFrameType.Enabled = enable;
		}

		public override void UpdateCtrl() {
			comboBoxFrameType.SelectedIndex = (int)settings.FrameType;
			comboBoxActiveFrameType.SelectedIndex = (int)settings.ActiveFrameType;
		}

		public override void UpdateData() {
			settings.FrameType = (FrameType)comboBoxFrameType.SelectedIndex;
			settings.ActiveFrameType = (ActiveFrameType)comboBoxActiveFrameType.SelectedIndex;
		}
	}
}
