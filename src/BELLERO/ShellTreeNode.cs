/*
 * Represents one shell namespace item as a tree-view node. It stores only the item ID list
 * relative to its parent node and rebuilds the absolute ID list by walking up the ancestors
 * whenever icons, attributes, text or a path are needed. A set of bit flags records dummy, folder,
 * file-count, invalid and hidden states. A node built by the protected constructor has no ID list
 * and shows a loading text. Folder nodes can carry cached lists of child folders and files;
 * NeedCache decides when these still have to be loaded, and the file list's count feeds the node's
 * text.
 */
using System;

namespace BELLERO
{
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;

    public class ShellTreeNode : TreeNode
    {
        #region -- Flags --

        /// <summary>
        /// Bit flags packed into one uint field and read and written through TestFlags and
        /// SetFlags.
        /// </summary>
        [Flags]
        protected enum Flags : uint
        {
            None                    = 0u,
            Dummy                   = 1u << 0, // はりぼて
            Folder                  = 1u << 1, // フォルダーである
            FileCount               = 1u << 2, // 選択したフォルダー直下のファイル数。自分も含む
            Invalid                 = 1u << 3, // 参照できない。存在しないなど
            HiddenRoot              = 1u << 4, // シェルに登録されている属性
            Hidden                  = 1u << 5, // 属性が隠し
        }

        protected Flags flags;

        protected bool TestFlags( Flags mask )
        {
            return BitUtil.Test( (uint)flags, (uint)mask );
        }

        /// <summary>
        /// Returns whether the bit actually changed; the Is* property setters ignore this result.
        /// </summary>
        protected bool SetFlags( Flags mask, bool value )
        {
            Flags   flagsNew;
            bool    changed;

            flagsNew = (Flags)BitUtil.Set( (uint)flags, (uint)mask, value );
            changed  = (flagsNew != flags);

            flags    = flagsNew;

            return changed;
        }

        // ダミー

        public bool IsDummy
        {
            get { return TestFlags( Flags.Dummy ); }
            set { SetFlags( Flags.Dummy, value ); }
        }

        // フォルダー

        public bool IsFolder
        {
            get { return TestFlags( Flags.Folder ); }
            set { SetFlags( Flags.Folder, value ); }
        }

        // ファイル数表示アリ

        public bool IsFileCount
        {
            get { return TestFlags( Flags.FileCount ); }
            set { SetFlags( Flags.FileCount, value ); }
        }

        // 参照できない。存在しないなど

        public bool IsInvalid
        {
            get { return TestFlags( Flags.Invalid ); }
            set { SetFlags( Flags.Invalid, value ); }
        }

        // シェルに登録されている属性

        public bool IsHiddenRoot
        {
            get { return TestFlags( Flags.HiddenRoot ); }
            set { SetFlags( Flags.HiddenRoot, value ); }
        }

        // 属性が隠し

        public bool IsHidden
        {
            get { return TestFlags( Flags.Hidden ); }
            set { SetFlags( Flags.Hidden, value ); }
        }
        #endregion

        #region -- 情報取得 --

        /// <summary>
        /// Used only by CreateDummy, giving a node with no ID list, the unknown-file icon and the
        /// loading text.
        /// </summary>
        protected ShellTreeNode()
        {
            InitializeDummyComponent();
        }

        /// <summary>
        /// idl is relative to parent, and parent may be null for a top-level item; folder is the
        /// shell folder that contains idl's last ID.
        /// </summary>
        public ShellTreeNode( ShellFolder folder, ItemIDList parent, ItemIDList idl )
        {
            InitializeComponent( folder, parent, idl );
        }

        private void InitializeDummyComponent()
        {
            idl = null;
            IsDummy = true;

            int folderClosedIcon;
            // The dummy uses the same icon whether selected or not.
            folderClosedIcon = ShellInfo.Get.UnknownFileIconIndex;
            ImageIndex = SelectedImageIndex = folderClosedIcon;

            UpdateText();
        }

        /// <summary>
        /// Icons come from the absolute list, while text and hidden state are asked of the
        /// containing folder; the flags are still None here, so the text never gets a file-count
        /// suffix at construction.
        /// </summary>
        private void InitializeComponent( ShellFolder folder, ItemIDList parent, ItemIDList idl )
        {
            this.idl = idl;

            ItemIDList  absIDL = ( parent != null ) ? parent + idl : idl;


            ImageIndex              = absIDL.IconIndex();
            SelectedImageIndex  = absIDL.OpenIconIndex();

            UpdateText( folder );
            UpdateAttributes( folder );
        }

        /// <summary>
        /// Applies the link or share overlay icon to this node and then, recursively, to its whole
        /// subtree.
        /// </summary>
        public void OnInsert()
        {
            //シンボリックリンクマーク
            #region shortcut

            ItemIDList  absIDL;
            // GetAbsoluteIDList walks Parent, so the overlay is computed from the full path only
            // after the node has been attached under its ancestors.
            absIDL = GetAbsoluteIDList();
            if( absIDL != null )
            {
                int             overlayIndex;
                SFGAO           flagsIn;

                // Only LINK and SHARE are requested; the call narrows flagsIn to those the item
                // has, which then selects the overlay.
                flagsIn = SFGAO.LINK | SFGAO.SHARE;
                absIDL.GetAttributesOf( ref flagsIn );

                // An overlay index of 0 or less means no overlay, and the node is left as it is.
                overlayIndex = ShellInfo.Get.GetIconOverlayIndex( flagsIn );
                if( overlayIndex > 0 )
                {
                    TreeViewUtil.SetOverlayIndex( this, overlayIndex );
                }
            }

            #endregion

            foreach( ShellTreeNode node in Nodes )
                node.OnInsert();
        }

        #endregion

        #region -- TEXT --

        /// <summary>
        /// Shows the loading text when there is no ID list, otherwise the display name taken from
        /// the absolute ID list.
        /// </summary>
        public void UpdateText()
        {
            if( idl == null )
            {
                Text = "読み込み中...";
                return;
            }

            ItemIDList  absIDL;
            absIDL = GetAbsoluteIDList();

            if( absIDL == null )
            {
                Text = "読み込み中...";
                return;
            }


            UpdateText( absIDL.GetDisplayName() );
        }

        /// <summary>
        /// Asks the containing folder for the name of the last ID in idl; Ptr is read only between
        /// Pin and Unpin, and Unpin runs even if the shell call throws.
        /// </summary>
        private void UpdateText( ShellFolder parent )
        {
            if( idl == null )
            {
                Text = "読み込み中...";
                return;
            }


            idl.Pin();
            try
            {
                UpdateText( parent.GetDisplayNameOf( ItemIDList.FindLastID( idl.Ptr ) ) );
            }
            finally
            {
                idl.Unpin();
            }
        }

        /// <summary>
        /// Adds a count suffix only to folders with IsFileCount set: " (?)" when files is not
        /// loaded, " (3)" for three cached files, and nothing when the list is empty.
        /// </summary>
        private void UpdateText( string name )
        {
            StringBuilder   sb;
            sb = new StringBuilder();

            sb.Append( name );

            if( IsFileCount && IsFolder )
            {
                if( files == null )
                {
                    sb.Append( " (?)" );
                }
                else if( files.Count > 0 )
                {
                    sb.Append( " (" );
                    sb.Append( files.Count );
                    sb.Append( ")" );
                }
            }

            Text = sb.ToString();
        }

        #endregion

        #region -- 視認性 --

        /// <summary>
        /// Reads only the HIDDEN attribute from the containing folder and copies it into IsHidden;
        /// idl must be non-null, which the calling constructor guarantees.
        /// </summary>
        private void UpdateAttributes( ShellFolder parent )
        {
            SFGAO   flags;
            flags = SFGAO.HIDDEN;

            idl.Pin();
            try
            {
                parent.GetAttributesOf( ItemIDList.FindLastID( idl.Ptr ), ref flags );
            }
            finally
            {
                idl.Unpin();
            }

            IsHidden = (flags & SFGAO.HIDDEN) != 0;
        }

        #endregion

        #region -- IDList --

        /// <summary>
        /// Relative to the parent node's ID list; it is null only for dummy nodes or nodes whose
        /// list was cleared.
        /// </summary>
        private ItemIDList idl;

        public ItemIDList IDList
        {
            get { return idl; }
            // Assigning a new list refreshes the text at once.
            set
            {
                idl = value;
                UpdateText();
            }
        }

        /// <summary>
        /// Concatenates the ID lists from the root down to this node; for root A, child B and this
        /// node C the result is A+B+C.
        /// </summary>
        public ItemIDList GetAbsoluteIDList()
        {
            if( idl == null )
                return null;

            List<ShellTreeNode>         ancestors;
            int                         nAncestors;

            ancestors   = GetAncestors( this );
            nAncestors  = ancestors.Count;
            // A node with no ShellTreeNode ancestor returns its own idl instance and not a new
            // combined list.
            if( nAncestors == 0 )
                return idl;

            nAncestors++;
            ancestors.Add( this );


            ItemIDList      idlAbsolute;
            idlAbsolute = ancestors[0].IDList;

            for( int i = 1; i < nAncestors; i++ )
                idlAbsolute += ancestors[i].IDList;

            return idlAbsolute;
        }

        /// <summary>
        /// Returns null when the node has no ID list, as a dummy does; otherwise it returns the
        /// file-system path of the absolute list.
        /// </summary>
        public string GetPath()
        {
            ItemIDList  absIDL;
            absIDL = GetAbsoluteIDList();

            if( absIDL == null )
                return null;

            return absIDL.Path();
        }

        #endregion

        #region -- ファイルキャッシュ --

        /// <summary>
        /// Cached child lists for this folder; null means not loaded yet, which NeedCache and
        /// UpdateText test for.
        /// </summary>
        private List<ItemIDList> folders;
        private List<ItemIDList> files;

        public List<ItemIDList> Folders
        {
            get { return folders; }
            set { folders = value; }
        }

        public List<ItemIDList> Files
        {
            get { return files; }
            set { files = value; }
        }

        /// <summary>
        /// True only for a visible folder node with an ID list that is missing either cached list
        /// and whose path is not A:\ or B:\.
        /// </summary>
        public bool NeedCache
        {
            get
            {
                if( idl == null )
                    return false;

                if( !IsFolder )
                    return false;

                // Both lists must be present for the cache to count as complete; one null list is
                // enough to need a reload.
                if( folders != null && files != null )
                    return false;

                ItemIDList  absIDL;
                absIDL = GetAbsoluteIDList();
                if( absIDL == null )
                    return false;

                string      path;
                path = absIDL.Path();

                // The checks run in order, so the path is resolved only after the cheaper flag and
                // cache tests have passed.
                if( path == "A:\\" )
                    return false;

                if( path == "B:\\" )
                    return false;

                if( !IsVisible )
                    return false;

                return true;
            }
        }

        #endregion

        //ダミーノードの持ち主か

        public bool HasDummy
        {
            // Checks only the direct children, not deeper levels.
            get
            {
                foreach( ShellTreeNode node in Nodes )
                {
                    if( node.IsDummy )
                        return true;
                }
                return false;
            }
        }

        // 先祖を列挙
        #region GetAncestors
        public static List<ShellTreeNode> GetAncestors( ShellTreeNode node )
        {
            // Returns the ancestors with the root first, not including node itself; the walk stops
            // at the first parent that is not a ShellTreeNode.
            List<ShellTreeNode> ancestors = new List<ShellTreeNode>();
            while( true )
            {
                node = node.Parent as ShellTreeNode;
                if( node == null )
                    break;

                ancestors.Insert( 0, node );
            }
            return ancestors;
        }
        #endregion

        // ダミーノードの作成
        #region CreateDummy
        public static ShellTreeNode CreateDummy()
        {
            // Creates a placeholder node; HasDummy detects such nodes among a node's children.
            return new ShellTreeNode();
        }
        #endregion
    }
}
