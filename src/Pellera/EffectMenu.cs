/*
 * NamedRate pairs a name with a double; EffectMosaicCommand switches the effect to mosaic and, on
 * a right click, opens a modeless dialog whose changes are written back to Settings.
 */
using BELLERO;
using System.Windows.Forms;

namespace Pellera
{
	class NamedRate : NamedValue<double>
	{
		public NamedRate( string name, double value ) : base( name, value ) { }
	}

	class EffectMosaicCommand : EffectCommand
	{
		protected FormMosaic form;

		public EffectMosaicCommand( Control parent ) : base( parent, EffectMenuType.Mosaic ) { }

		public override void ConnectMenu( ToolStripMenuItem item )
		{
			ConnectMenuLR( item );
		}

		public override void DoImpl( bool exec )
		{
			if ( ! exec )
				return;

			if ( ModelessCounter.Get.IsCount )
				return;

			// Clears the two lowest bits of the current effect type and then sets the Mosaic bits,
			// keeping the other flags.
			EffectType type = ( EffectType )( Settings.Get.EffectType & ( EffectType )( ~3 ) | EffectType.Mosaic );
			SettingsManager.Get.SetEffectType( type, sender );

			if ( ! IsRClicked )
				return;

			form = new FormMosaic();
			form.MosaicSize = Settings.Get.MosaicSize;
			form.MosaicGrid = Settings.Get.MosaicGridSize;
			form.Changed += new System.EventHandler( formMosaic_Changed );
			form.Show( FormMain.Get.MainView );
		}

		/// <summary>
		/// Each change from the dialog is copied into Settings and announced through
		/// FireEffectChanged.
		/// </summary>
		public void formMosaic_Changed( object sender, System.EventArgs e )
		{
			Settings set = Settings.Get;
			set.MosaicSize = form.MosaicSize;
			set.MosaicGridSize = form.MosaicGrid;
			SettingsManager.Get.FireEffectChanged();
		}
	}
}
