/*
 * Market depth source that can also look up an entry by price.
 */
namespace Common.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthModel : IMarketDepthItemsSource
    {
        IMarketDepthItemModel TryGetEntryByPrice(decimal price);
    }
}
