/*
 * Pairs a RaiseClicked method with a parameterless TradeButtonClicked event for trade button
 * presses.
 */
using System;

namespace Mobile.ViewModels.Symbols.Trade.TradeButtons
{
    public interface ITradeButtonEventSource
    {
        void RaiseClicked();
        event Action TradeButtonClicked;
    }
}
