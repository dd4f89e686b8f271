/*
 * Bit flags for the quote fields; All combines them, so 1 + 2 + 4 + 8 + 16 = 31.
 */
using System;

namespace Common.Domain.Symbols
{
    [Flags]
    public enum QuoteType
    {
        Bid = 1,
        Ask = 1 << 1,
        High = 1 << 2,
        Low = 1 << 3,
        Open = 1 << 4,
        All = Bid | Ask | High | Low | Open
    }
}
