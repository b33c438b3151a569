/*
 * Command that moves navigation history one step back and reloads the main form from the new
 * current entry; static helpers build a command against the main form for enablement checks and
 * menu clicks.
 */
using BELLERO;
using System.Windows.Forms;

namespace Pellera
{
	class BackCommand : BELLERO.Command
	{
		public BackCommand( Control parent ) : base( parent ) { }

		public override void DoImpl( bool exec )
		{
			NaviHistory h = NaviHistory.Get;
			if ( ! h.CanBack )
				throw new System.Exception( Properties.Resources.StringErrNoBack );

			// With exec false, only the availability check runs.
			if ( ! exec )
				return;

			h.UpdateNow( false );
			h.Back();
			h.FireChanged();

			DocChangeEventArgs ce = new DocChangeEventArgs( DocChangeType.Back );
			h.Now.CopyTo( ce );
			FormMain.Get.LoadFromPath( ce );
		}

		public static bool CanS()
		{
			FormMain f = FormMain.Get;
			if ( f == null )
				return false;

			BackCommand c = new BackCommand( f );
			return c.Can();
		}

		public static void ClickS( object sender, System.EventArgs e )
		{
			FormMain f = FormMain.Get;
			if ( f == null )
				return;

			BackCommand c = new BackCommand( f );
			c.SilentDo();
		}
	}
}
