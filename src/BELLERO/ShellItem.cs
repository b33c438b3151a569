/*
 * Stores a shell item as a parent ID list plus a relative ID list and joins them on demand for
 * names, paths and attribute queries. Attribute bits are cached per bit: flagsCached marks which
 * SFGAO bits are known, and flags holds their values.
 */
namespace BELLERO
{
    using System;


    public class ShellItem
    {
        protected ItemIDList parentIdl;
        protected ItemIDList idl;
        protected SFGAO flags;
        protected SFGAO flagsCached;

        public ShellItem(ItemIDList parentIdl, ItemIDList idl)
        {
            this.parentIdl = parentIdl;
            this.idl = idl;
        }


        public static ShellItem FromIDList(ItemIDList idl)
        {
            // Splits an absolute list into its parent and its last ID.
            return new ShellItem(idl.Parent, idl.LastID);
        }


        public static ShellItem FromPath(string path)
        {
            return FromIDList(ItemIDList.FromPath(path));
        }


        public ItemIDList Idl
        {
            get { return idl; }
            set { idl = value; }
        }

        public ItemIDList AbsoluteIdl
        {
            get
            {
                // A null parent marks a root item whose idl is already absolute. Otherwise the two
                // lists are concatenated with the + operator.
                if (parentIdl == null)
                    return idl;

                return parentIdl + idl;
            }
        }

        public bool IsRoot
        {
            get { return parentIdl == null; }
        }

        public string ParseName
        {
            get { return AbsoluteIdl.GetDisplayName(SHGDN.INFOLDER | SHGDN.FORPARSING); }
        }

        public string Name
        {
            get {
                ItemIDList absIdl = AbsoluteIdl;
                string parseName = absIdl.GetDisplayName(SHGDN.INFOLDER | SHGDN.FORPARSING);
                // shortcut
                Filename f = new Filename(parseName);
                // Shortcuts, matched by a case-insensitive ".lnk" extension, return their
                // in-folder parsing name. Every other item returns its normal display name.
                if (String.Compare(f.Ext, ".lnk", true) == 0)
                    return parseName;
                // other
                return absIdl.GetDisplayName(SHGDN.NORMAL);
            }
        }

        public string ParsePath
        {
            get { return ILParser.ToString(AbsoluteIdl); }
        }

        public string Path
        {
            get { return AbsoluteIdl.Path(); }
        }

        public override string ToString()
        {
            return Path;
        }

        /// <summary>
        /// The attribute query runs only when none of the requested bits are cached yet. Otherwise
        /// the stored flags answer directly.
        /// </summary>
        public bool IsFlag(SFGAO flag)
        {
            if ((flagsCached & flag) == 0)
                CacheFlags(flag);
            return (flags & flag) != 0;
        }

        /// <summary>
        /// Marks the given bits as cached, clears their old values and then sets the new ones. For
        /// example, from empty state, SetFlags(A|B, A) caches A and B with only A set, so IsFlag(B)
        /// then returns false without a query.
        /// </summary>
        public void SetFlags(SFGAO flagsCached, SFGAO flags)
        {
            this.flagsCached |= flagsCached;
            this.flags &= ~flagsCached;
            this.flags |= flags;
        }


        //--------

        protected void CacheFlags(SFGAO flags)
        {
            // The copy keeps the requested bits, because GetAttributesOf takes flags by ref. The
            // result is stored as the values, and every requested bit is marked cached, including
            // those returned clear.
            SFGAO tmpFlagsCached = flags;

            AbsoluteIdl.GetAttributesOf(ref flags);

            SetFlags(tmpFlagsCached, flags);
        }
    }
}
