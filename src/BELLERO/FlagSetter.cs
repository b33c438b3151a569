/*
 * Sets the Flag on construction and resets it on Dispose, so a using block keeps it set for its
 * scope.
 */
using System;

namespace BELLERO
{
    /// <summary>
    /// using文を使ってフラグの生存期間を管理する
    /// </summary>
    public class FlagSetter : IDisposable
    {
        Flag flag;

        public FlagSetter(Flag flag)
        {
            this.flag = flag;

            flag.Set();
        }

        public void Dispose()
        {
            flag.Reset();
        }
    }
}
