// Stand-in for the maker's UtilsLib library: a checked assumption; a false one stops the caller.
using System;

namespace PRIRORA.UtilsLib
{
    public static partial class PriroraAssert
    {
        public static void Assert(bool condition)
        {
            if (!condition)
                throw new InvalidOperationException("Assertion failed");
        }
    }
}
