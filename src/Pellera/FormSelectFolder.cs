/*
 * Modal folder picker built around a shell tree view that is created in code and laid over the
 * designer's placeholder panel. Callers set RootIDList, AddRoot, SelectExceptRoot and
 * SelectedIDList before showing the dialog. On Shown the tree is reloaded from the root and the
 * preset ID list is selected. On OK the chosen node's absolute ID list is written back into
 * SelectedIDList. Window bounds are restored from settings on Load and saved on closing, and both
 * ShowDialog overloads hold a modal reference count while the dialog is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;
using BELLERO.Archive;

namespace Pellera
{
	partial class FormSelectFolder : Form
	{
		public BELLERO.ItemIDList RootIDList;
		public Boolean AddRoot = true;
		public Boolean SelectExceptRoot;

		public BELLERO.ItemIDList SelectedIDList;

		private BELLERO.ShellTreeView shellTreeView;
		
		public FormSelectFolder()
		{
			InitializeComponent();
			
			// The tree view copies the placeholder panel's location, size and tab index, so moving
			// the panel in the designer moves the tree too.
			shellTreeView = new BELLERO.ShellTreeView();
			shellTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			shellTreeView.Location = panelFolder.Location;
			shellTreeView.Name = "shellTreeView";
			shellTreeView.Size = panelFolder.Size;
			shellTreeView.TabIndex = panelFolder.TabIndex;
			shellTreeView.Check = Check;
			shellTreeView.AfterSelect += new TreeViewEventHandler(this.shellTreeView_AfterSelect);
			this.Controls.Add(shellTreeView);
			
			BELLERO.FontUtil.ChangeFontUseAscent(this, BELLERO.FontPool.Get.GetFont(this.Font.SizeInPoints));
		}
		
		public new DialogResult ShowDialog()
		{
			// The counter is disposed when the dialog returns, so the modal count stays raised
			// only while the dialog is open.
			using(new ReferenceCounter(ModalCounter.Get)){
				return base.ShowDialog();
			}
		}
		
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			using(new ReferenceCounter(ModalCounter.Get)){
				return base.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Classifies each shell item for the tree. Hidden items are excluded first. File system
		/// ancestors count as folders, and this test runs before the plain file system test. Any
		/// other item outside the file system is excluded.
		/// </summary>
		public SLT_CHECK Check(BELLERO.ShellFolder shellFolder, BELLERO.ItemIDList idl)
		{
			var attr = SFGAO.HIDDEN | SFGAO.FILESYSANCESTOR | SFGAO.FILESYSTEM;
			shellFolder.GetAttributesOf(idl, ref attr);
			if((attr & SFGAO.HIDDEN) != 0){
				return SLT_CHECK.NON_TARGET;
			}
			if((attr & SFGAO.FILESYSANCESTOR) != 0){
				return SLT_CHECK.FOLDER;
			}
			if((attr & SFGAO.FILESYSTEM) == 0){
				return SLT_CHECK.NON_TARGET;
			}
			return SLT_CHECK.FILE;
		}
		
		private void FormSelectFolder_Load(object sender, EventArgs e)
		{
			var r = Settings.Get.SelectFolderBounds;
			// A stored rectangle without a positive width and height is ignored. Otherwise it is
			// forced inside the desktop, so the dialog cannot open off screen.
			if(r.Width > 0 && r.Height > 0){
				Bounds = SizeUtil.ForceInside(r, FormUtil.DesktopBounds());
			}
		}
		
		private void FormSelectFolder_FormClosing(object sender, FormClosingEventArgs e)
		{
			Settings.Get.SelectFolderBounds = Bounds;
		}
		
		private void CloseDialog(DialogResult result)
		{
			DialogResult = result;
			Close();
		}

		private void FormSelectFolder_Shown(object sender, EventArgs e)
		{
			if(RootIDList != null){
				shellTreeView.Reload(RootIDList, AddRoot);
			}else{
				shellTreeView.Reload(true);
			}
			if(SelectedIDList != null){
				shellTreeView.SelectNode(SelectedIDList, true);
			}
		}

		private void shellTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			var node = (BELLERO.ShellTreeNode)shellTreeView.SelectedNode;
			if(SelectExceptRoot){
				buttonOK.Enabled =
					(node != null) &&
					(node.Parent != null);
			}else{
				buttonOK.Enabled = (node != null);
			}
			buttonCreateFolder.Enabled = (node != null);
		}

		private void buttonCreateFolder_Click(object sender, EventArgs e)
		{
			var node = (BELLERO.ShellTreeNode)shellTreeView.SelectedNode;
			if(node == null){
				return;
			}
			var path = node.GetPath();
			if(String.IsNullOrEmpty(path)){
				return;
			}
			UI.CreateFolder(shellTreeView, node, path);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			var node = (BELLERO.ShellTreeNode)shellTreeView.SelectedNode;
			if(node == null){
				new BELLERO.FormError().ShowDialog(this, Pellera.Properties.Resources.StringSelectFolder, null);
				return;
			}
			SelectedIDList = node.GetAbsoluteIDList();
			
			CloseDialog(DialogResult.OK);
		}
	}
}
