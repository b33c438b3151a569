/*
 * Tree node that holds a value, optional display text and child nodes, and turns itself into a
 * WinForms menu entry whose Tag points back to the node.
 */
using System.Windows.Forms;

namespace BELLERO
{
	public class TreeNode<T> where T : class
	{
		public TreeNode( TreeNode<T> parent, T value )
		{
			Parent = parent;
			Value = value;
		}

		public ToolStripItem CreateMenuItem( System.EventHandler click, System.ComponentModel.CancelEventHandler opening, MouseEventHandler mouseDown )
		{
			// An empty, non-null Text marks a separator.
			if ( Text != null && Text == "" )
			{
				ToolStripSeparator sep = new ToolStripSeparator();
				sep.Tag = this;
				return sep;
			}

			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Tag = this;
			// Ampersands are doubled so WinForms shows them literally instead of as mnemonic
			// markers.
			item.Text = ( Text == null ? Value.ToString() : Text ).Replace( "&", "&&" );
			// Nodes with children get a placeholder item whose Tag is a value-less child node, so
			// the drop-down has an item and raises Opening; leaves get the click and mouse-down
			// handlers instead.
			if ( Children != null )
			{
				ToolStripMenuItem dummy = new ToolStripMenuItem();
				dummy.Tag = new TreeNode<T>( this, null );
				dummy.Text = "";
				item.DropDown.Tag = this;
				item.DropDown.Items.Add( dummy );
				item.DropDown.Opening += opening;
			}
			else
			{
				item.Click += click;
				item.MouseDown += mouseDown;
			}
			return item;
		}

		public TreeNode<T> Parent;
		public TreeNodes<T> Children;
		public string Text;
		public T Value = null;
	}
}
