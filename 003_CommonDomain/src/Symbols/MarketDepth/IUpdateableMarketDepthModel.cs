/*
 * Market depth model that applies depth events and can be cleared.
 */
namespace Common.Domain.Symbols.MarketDepth
{
    public interface IUpdateableMarketDepthModel : IMarketDepthModel
    {
        void ClearMarketDepth();

        UpdateMarketDepthModelsResult UpdateMarketDepth(DepthEvent depthEvent);
    }
}
