/*
 * Enumerable set of decimal prices with a membership test.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IPricesSet : IEnumerable<decimal>
    {
        bool ContainsPrice(decimal price);
    }
}
