using System;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// One side of a symbol's market depth, kept as offsets from the spot price.
    /// </summary>
    public interface IMarketDepthCachedModel : IMarketDepthItemsSource, IDisposable
    {
    }
}
