/*
 * Subscribes to market depth for a symbol and returns a subscription handle, with a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthSubscriptionManagerBase : IReadyStatusProvider
    {
        ISubscription Subscribe(ISymbol symbolModel);
    }
}
