/*
 * Menu command for the spotlight effect. On execution it toggles or sets the effect through
 * InvertOrSet, depending on which mouse button was used. A right click also opens a modeless
 * settings form seeded from Settings. Each change in that form is written back to Settings and
 * announced with FireEffectChanged.
 */
using System;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Imaging;

namespace Pellera
{
	class EffectSpotlightCommand : EffectCommand
    {
        protected FormSpotlight form = null;
        
        public EffectSpotlightCommand(Control parent) : base(parent, EffectMenuType.Spotlight) { }

        public override void ConnectMenu(ToolStripMenuItem item)
		{
			ConnectMenuLR(item);
		}
		
		public override void DoImpl(bool exec)
		{
			if(exec==false) return;
			// Nothing happens while the modeless counter reports an open window.
			if (ModelessCounter.Get.IsCount) return;

            EffectType now = Settings.Get.EffectType;
            EffectType fx = InvertOrSet(now, EffectType.Spotlight, IsRClicked);
            
            SettingsManager.Get.SetEffectType(fx, sender);

            if (IsRClicked)
            {
                form = new FormSpotlight();
                form.SpotlightRadius = Settings.Get.SpotlightRadius;
                form.SpotlightMin = Settings.Get.SpotlightMin;
                form.SpotlightPower = Settings.Get.SpotlightPower;
                form.Changed += formSpotlight_Changed;
                form.Show(FormMain.Get.MainView);
            }
		}
		
        public void formSpotlight_Changed(object sender, EventArgs e)
        {
            // Reads from the field, which holds the most recently opened form.
            Settings.Get.SpotlightRadius = form.SpotlightRadius;
            Settings.Get.SpotlightMin = form.SpotlightMin;
            Settings.Get.SpotlightPower = form.SpotlightPower;

            SettingsManager.Get.FireEffectChanged();
        }
    }
}
