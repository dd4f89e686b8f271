/*
 * Creates a VWAP quote wrapper for one market depth quote type; it takes no contexts itself.
 */
using Common.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public interface IVwapQuoteValueSourceContextAwareWrapperFactory
    {
        IVwapQuoteValueSourceContextAwareWrapper Create(MarketDepthQuoteType marketDepthQuoteType);
    }
}
