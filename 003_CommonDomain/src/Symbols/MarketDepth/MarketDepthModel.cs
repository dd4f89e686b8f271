/*
 * Holds one symbol's depth book and applies incremental depth events to it. UpdateMarketDepth
 * removes deleted ids, then removes and re-adds every id in the new entries, collecting each price
 * touched. If any price changed, it drops the cached MaxVolume and raises MarketDepthUpdated. It
 * returns the touched prices. MaxVolume is the largest aggregated level volume, computed lazily
 * and kept until the next change or clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
  public sealed class MarketDepthModel : IUpdateableMarketDepthModel
  {
    public MarketDepthModel(ISymbol symbolModel, IComparer<decimal> pricesComparer)
    {
      SymbolModel = symbolModel;
      _aggregatedMarketDepthItemModelSortedCollection = new AggregatedMarketDepthItemModelSortedCollection(pricesComparer);
    }

    public event Action MarketDepthUpdated;
    public event Action MarketDepthCleared;
    /// <summary>
    /// An empty book gives null, which the ?? cache cannot hold, so the value is recomputed on each
    /// read until items arrive.
    /// </summary>
    public decimal? MaxVolume => _maxVolume ?? (_maxVolume = CalculateMaxVolume());
    public ISymbol SymbolModel { get; }

    public IEnumerable<IMarketDepthItemModel> MarketDepthItems => _aggregatedMarketDepthItemModelSortedCollection.Items;

    public void ClearMarketDepth()
    {
      _aggregatedMarketDepthItemModelSortedCollection.Clear();
      InvalidateMaxVolume();
      MarketDepthCleared.Raise();
    }

    public IMarketDepthItemModel TryGetEntryByPrice(decimal price)
    {
      return _aggregatedMarketDepthItemModelSortedCollection.TryGetEntryByPrice(price);
    }

    public UpdateMarketDepthModelsResult UpdateMarketDepth(DepthEvent depthEvent)
    {
      var changedPrices = new HashSet<decimal>();

      DeleteEntries(depthEvent.DeletedEntriesIds, changedPrices);
      // Deleting the ids of the new entries first turns a re-sent id into a replacement. Example:
      // entry 7 sits at 1.10 with size 5 and the event re-sends 7 at 1.11 with size 3. It is
      // removed from 1.10, then added at 1.11, and changedPrices ends as {1.10, 1.11}.
      DeleteEntries(depthEvent.NewEntries.Select(quote => quote.EntryId), changedPrices);
      AddNewEntries(depthEvent.NewEntries, changedPrices);

      // An event that touches no price raises nothing and keeps the cached maximum.
      if (changedPrices.Count > 0)
      {
        InvalidateMaxVolume();
        MarketDepthUpdated.Raise();
      }

      return new UpdateMarketDepthModelsResult(changedPrices);
    }

    private decimal? CalculateMaxVolume()
    {
      if (!_aggregatedMarketDepthItemModelSortedCollection.HasItems)
        return null;

      return _aggregatedMarketDepthItemModelSortedCollection.Items
        .Max(model => model.Volume);
    }

    private void InvalidateMaxVolume()
    {
      _maxVolume = null;
    }

    private void AddNewEntries(IEnumerable<DepthQuote> newEntries, ISet<decimal> changedPrices)
    {
      foreach (var newEntry in newEntries)
      {
        var price = newEntry.Price;
        var quote = new Quote(SymbolModel.DigitsInfo, price);
        var item = new MarketDepthItemModel(newEntry.Size, quote, newEntry.EntryId);
        _aggregatedMarketDepthItemModelSortedCollection.Add(item);

        changedPrices.Add(price);
      }
    }

    private void DeleteEntries(IEnumerable<ulong> ids, ISet<decimal> changedPrices)
    {
      // A null id list means there is nothing to delete.
      if (ids == null)
        return;

      foreach (var id in ids)
      {
        var removedItem = _aggregatedMarketDepthItemModelSortedCollection.Remove(id);
        if (removedItem != null)
          changedPrices.Add(removedItem.Price.Value);
      }
    }

    private readonly AggregatedMarketDepthItemModelSortedCollection _aggregatedMarketDepthItemModelSortedCollection;

    private decimal? _maxVolume;
  }
}
