/*
 * Wraps a user action as a command whose DoImpl both checks and runs it. Can calls it with exec
 * false and reports whether it threw; Do and SilentDo call it with exec true and either show the
 * exception in an error dialog or drop it. The event handlers store sender and event args before
 * running, so DoImpl and IsRClicked can read them.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
	public abstract class Command
	{
		protected Control parent;
		protected EventArgs e;
		protected object sender;
		public Command( Control parent ){ this.parent = parent; }
		virtual public void ConnectMenu( ToolStripMenuItem item ){ ConnectMenuL( item ); }
		/// <summary>
		/// Any exception from the dry run counts as unavailable, so DoImpl signals that it can't
		/// run by throwing when exec is false.
		/// </summary>
		public bool Can()
		{
			try
			{ DoImpl( false );  return true; }
			catch{ return false; }
		}
		public void Do()
		{
			try{ DoImpl( true ); }
			catch( Exception ex )
			{
				( new FormError() ).ShowDialog( parent, "", ex );
			}
		}
		public void SilentDo()
		{
			try{ DoImpl( true ); }
			catch{}
		}
		public bool IsRClicked
		{
			get
			{
				var e = this.e as MouseEventArgs;
				return e != null && e.Button == MouseButtons.Right;
			}
		}
		public void Click( object sender, EventArgs e )
		{
			this.e = e;
			this.sender = sender;
			Do();
		}
		public void MouseDownL( object sender, MouseEventArgs e )
		{
			if( e.Button != MouseButtons.Left ) return;
			Click( sender, e );
		}
		public void MouseDownR( object sender, MouseEventArgs e )
		{
			if( e.Button != MouseButtons.Right ) return;
			Click( sender, e );
		}
		public void MenuMouseDownR( object sender, MouseEventArgs e )
		{
			if( e.Button != MouseButtons.Right ) return;
			// The menu is closed before the command runs.
			MenuUtil.Close( sender as ToolStripMenuItem );
			Click( sender, e );
		}
		abstract public void DoImpl( bool exec );
		public void ConnectMenuL( ToolStripMenuItem item )
		{
			item.Click += Click;
		}
		public void ConnectMenuLR( ToolStripMenuItem item )
		{
			item.Click += Click;
			item.MouseDown += MenuMouseDownR;
		}
	}
}
