/*
 * Combines a trade header and a trade panel with a command that navigates to the new order screen.
 * It has its own Activate and Deactivate calls.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeWithInfoViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        ISymbolTradeViewModel TradeViewModel { get; }
        INavigationCommand NavigateToNewOrderScreenCommand { get; }
        void Activate();
        void Deactivate();
    }
}
