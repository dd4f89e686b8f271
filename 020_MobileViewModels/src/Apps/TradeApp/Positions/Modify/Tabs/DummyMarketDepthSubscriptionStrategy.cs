/*
 * A market depth subscription strategy whose Subscribe, Unsubscribe and Dispose all do nothing.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public class DummyMarketDepthSubscriptionStrategy : IMarketDepthSubscriptionStrategy
    {
        public void Subscribe(ISymbol symbolModel)
        {
        }

        public void Unsubscribe()
        {
        }

        public void Dispose()
        {
        }
    }
}
