/*
 * Holds market depth per symbol name; Get may return null, while GetOrCreate is marked NotNull.
 */
using JetBrains.Annotations;

namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    public interface ISmallMarketDepthStorage
    {
        bool Contains(string symbolName);
        [CanBeNull] ISmallMarketDepth Get(string symbolName);
        [NotNull] ISmallMarketDepth GetOrCreate(string symbolName);
    }
}
