/*
 * Keeps navigation history as a list with the newest entry at index 0 and pos pointing at the
 * current one, so Back raises pos toward older entries and Forward lowers it.
 */
using System;
using System.Collections.Generic;

namespace BELLERO
{
    public class NavigateHistory<T> : List<T>
        where T : class
    {
        protected int pos;

        public int Pos { get { return pos; } }

        public bool CanForward
        {
            get { return pos > 0; }
        }
        public void Forward()
        {
            if (!CanForward) return;
            --pos;
        }

        public bool CanBack
        {
            get { return pos < Count - 1; }
        }

        public void Back()
        {
            if (!CanBack) return;
            ++pos;
        }

        public bool IsNow
        {
            get
            {
                return pos < Count;
            }
        }
        public T Now
        {
            get { return (pos < Count) ? this[pos] : default(T); }
            set { this[pos] = value; }
        }

        public void Push(T item)
        {
            // An item equal to the current one replaces it in place, leaving the list and pos
            // unchanged.
            if (item.Equals(Now))
            {
                if (item != null) this[pos] = item;
                return;
            }

            // Drops the entries newer than the current one; e.g. [C,B,A] at pos 1 with Push(D)
            // removes C, giving [D,B,A] with pos 0.
            for (int i = 0; i < pos; ++i)
                RemoveAt(0);

            Insert(0, item);
            pos = 0;
        }
    }
}
