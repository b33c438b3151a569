/*
 * Binds the settings form's top-most-on-fullscreen checkbox to Settings.TopMostOnFullscreen,
 * copying the value into the control in UpdateCtrl and back in UpdateData.
 */
namespace Pellera {
using System.Windows.Forms;

using Microsoft.Xna.Framework.Graphics;

using BELLERO;

using Pellera.Properties;


internal class SettingSetterFullscreen : BELLERO.SettingSetter
{
    private FormSettings form;

    private CheckBox checkBoxTopMostOnFullscreen;

    private Settings settings;

    
    public SettingSetterFullscreen(FormSettings form,
            CheckBox checkBoxTopMostOnFullscreen)
    {
        this.form = form;
        this.checkBoxTopMostOnFullscreen = checkBoxTopMostOnFullscreen;
    }

    
    public override void SetSettings(object settings)
    {
        // A non-Settings argument leaves settings null, and UpdateCtrl and UpdateData then throw,
        // so SetSettings must run first with a Settings object.
        this.settings = settings as Settings;
    }

    /// <summary>
    /// This setter changes no enabled states.
    /// </summary>
    public override void UpdateEnableCtrl()
    {
    }
    
    public override void UpdateCtrl() {
        checkBoxTopMostOnFullscreen.Checked =
            settings.TopMostOnFullscreen;
    }

    public override void UpdateData() {
        settings.TopMostOnFullscreen =
            checkBoxTopMostOnFullscreen.Checked;
    }
}


}
