/*
 * Manages a market depth subscription for a symbol through Subscribe and a parameterless
 * Unsubscribe, and is disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    using Common.Domain.Symbols;
    using System;

    public interface IMarketDepthSubscriptionStrategy: IDisposable
    {
        void Subscribe(ISymbol symbolModel);
        void Unsubscribe();
    }
}
