/*
 * Groups the depth entries that share one price into a single level. Volume is the sum of their
 * volumes. Each Add and Remove re-sums the whole private list, so Volume is current right after
 * every change. Count tells the owning collection when the level is down to its last entry.
 */
using Common.Domain.Symbols.Quotes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Symbols.MarketDepth
{
  public class AggregatedMarketDepthItemModel : IAggregatedMarketDepthItemModel
  {
    public AggregatedMarketDepthItemModel(MarketDepthItemModel item)
    {
      if (item == null)
        throw new ArgumentException();

      _marketDepthItemModels.Add(item);
      // Price is taken once from the first item and never changes, so every later item must carry
      // the same price. The sorted collection keeps this rule by keying levels on price.
      Price = _marketDepthItemModels.First().Price;
      UpdateVolume();
    }

    public decimal Volume { get; private set; }
    public Quote Price { get; }

    public int Count => _marketDepthItemModels.Count;

    public void Add(MarketDepthItemModel item)
    {
      _marketDepthItemModels.Add(item);
      UpdateVolume();
    }

    public void Remove(MarketDepthItemModel item)
    {
      _marketDepthItemModels.Remove(item);
      UpdateVolume();
    }

    private void UpdateVolume()
    {
      Volume = _marketDepthItemModels.Sum(item => item.Volume);
    }

    readonly IList<MarketDepthItemModel> _marketDepthItemModels = new List<MarketDepthItemModel>();
  }
}
