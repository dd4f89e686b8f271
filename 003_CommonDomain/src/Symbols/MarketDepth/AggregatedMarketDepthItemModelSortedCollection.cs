/*
 * Keeps the entries of one side of a book in two indexes that must stay in step. One holds price
 * levels sorted by the comparer given at construction, and the other maps entry id to entry. Add
 * files an entry under its price and creates the level on first use. Remove finds the entry by id,
 * takes it out of its level and drops the level once its last entry goes. The comparer fixes the
 * order in which Items yields levels.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
  public class AggregatedMarketDepthItemModelSortedCollection
  {
    public AggregatedMarketDepthItemModelSortedCollection(IComparer<decimal> pricesComparer)
    {
      _marketDepthItemsSortedByPrice = new SortedDictionary<decimal, IAggregatedMarketDepthItemModel>(pricesComparer);
      _marketDepthItemsByIds = new Dictionary<UInt64, MarketDepthItemModel>();
    }

    public IEnumerable<IAggregatedMarketDepthItemModel> Items => _marketDepthItemsSortedByPrice.Values;
    public bool HasItems => _marketDepthItemsSortedByPrice.Count > 0;

    public IAggregatedMarketDepthItemModel TryGetEntryByPrice(decimal price)
    {
      _marketDepthItemsSortedByPrice.TryGetValue(price, out var value);
      return value;
    }

    public void Clear()
    {
      _marketDepthItemsSortedByPrice.Clear();
      _marketDepthItemsByIds.Clear();
    }

    public void Add(MarketDepthItemModel item)
    {
      var price = item.Price.Value;
      if (_marketDepthItemsSortedByPrice.ContainsKey(price))
      {
        _marketDepthItemsSortedByPrice[price].Add(item);
      }
      else
      {
        _marketDepthItemsSortedByPrice.Add(price, new AggregatedMarketDepthItemModel(item));
      }

      _marketDepthItemsByIds[item.Id] = item;
    }

    public MarketDepthItemModel Remove(UInt64 entryId)
    {
      // An unknown id returns null and touches neither index, so callers can pass ids that were
      // never added.
      var item = _marketDepthItemsByIds.GetItemOrDefault(entryId);
      if (item == null)
        return null;

      _marketDepthItemsByIds.Remove(entryId);
      var price = item.Price.Value;
      if (_marketDepthItemsSortedByPrice.ContainsKey(price))
      {
        var aggregatedModel = _marketDepthItemsSortedByPrice[price];
        // With a count of 1 the level itself is dropped rather than emptied, so no zero-volume
        // level is left in Items.
        if (aggregatedModel.Count > 1)
          aggregatedModel.Remove(item);
        else
          _marketDepthItemsSortedByPrice.Remove(price);
      }

      return item;
    }

    private readonly Dictionary<UInt64, MarketDepthItemModel> _marketDepthItemsByIds;
    private readonly SortedDictionary<decimal, IAggregatedMarketDepthItemModel> _marketDepthItemsSortedByPrice;
  }
}
