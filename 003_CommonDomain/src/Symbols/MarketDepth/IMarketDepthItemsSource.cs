/*
 * Read-only market depth for one symbol. It exposes the items and the largest volume, which may be
 * null, and raises events when the depth is updated or cleared.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthItemsSource
    {
        event Action MarketDepthUpdated;
        event Action MarketDepthCleared;

        IEnumerable<IMarketDepthItemModel> MarketDepthItems { get; }
        
        decimal? MaxVolume { get; }

        ISymbol SymbolModel { get; }
    }
}
