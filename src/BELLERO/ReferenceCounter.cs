/*
 * Increments the counter on construction and decrements it on Dispose, so a using block holds one
 * count for its scope.
 */
namespace BELLERO
{
    using System;

    public class ReferenceCounter : IDisposable
    {
        public ReferenceCounter(ICounter counter)
        {
            this.counter = counter;
            this.counter.Increment();
        }


        public void Dispose()
        {
            counter.Decrement();
        }


        protected ICounter counter;
    }
}
