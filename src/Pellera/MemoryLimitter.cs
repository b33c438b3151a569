/*
 * Tracks a running memory total against a limit, with reads and updates done under one lock.
 */
using System.Collections.Concurrent;

namespace Pellera
{
    class MemoryLimitter
    {
        public long Limit;
        protected long now;

        protected object thisLock = new object();

        public MemoryLimitter(long limit)
        {
            this.Limit = limit;
            this.now = 0;
        }

        public void Clear()
        {
            now = 0;
        }

        public bool CanMemory(long size)
        {
            bool b;
            lock (thisLock)
            {
                b = (now + size <= Limit);
            }
            return b;
        }

        public bool AddMemory(long size)
        {
            bool b;
            lock (thisLock)
            {
                // Always adds, even past the limit; the result only says whether the new total
                // still fits.
                now += size;
                b = (now <= Limit);
            }
            return b;
        }

        public bool AddMemoryIfCan(long size)
        {
            lock (thisLock)
            {
                // Re-entering the same lock inside CanMemory is allowed on one thread, so the
                // check and the add happen as one step. Example: with Limit 100 and now 60, size
                // 40 succeeds and size 41 fails.
                if (CanMemory(size))
                {
                    now += size;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public override string ToString()
        {
            return "MemoryLimitter: " + now + " / " + Limit;
        }
    }
}
