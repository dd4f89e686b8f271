/*
 * Market depth entry made of several items; items can be added or removed, and Count gives how
 * many it holds.
 */
namespace Common.Domain.Symbols.MarketDepth
{
    public interface IAggregatedMarketDepthItemModel : IMarketDepthItemModel
    {
        void Add(MarketDepthItemModel item);
        void Remove(MarketDepthItemModel item);
        int Count { get; }
    }
}
