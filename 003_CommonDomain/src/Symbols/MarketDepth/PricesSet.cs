/*
 * Wraps a sequence of prices, enumerating it as given and answering ContainsPrice from a hash set
 * built on the first lookup.
 */
using System.Collections;
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
  public class PricesSet : IPricesSet
  {
    public PricesSet(IEnumerable<decimal> prices)
    {
      _prices = prices;
    }

    /// <summary>
    /// The set is a copy taken at the first ContainsPrice call. Later changes to the wrapped
    /// sequence still show in enumeration but not in lookups.
    /// </summary>
    private HashSet<decimal> PricesHashSet => _pricesHashSet ?? (_pricesHashSet = new HashSet<decimal>(_prices));

    public IEnumerator<decimal> GetEnumerator()
    {
      return _prices.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public bool ContainsPrice(decimal price)
    {
      return PricesHashSet.Contains(price);
    }

    private readonly IEnumerable<decimal> _prices;

    private HashSet<decimal> _pricesHashSet;
  }
}
