/*
 * Quick trade panel with buy and sell commands, a size editor, quotes and an AllowEdit flag. Its
 * Activate and Deactivate calls are separate from disposal.
 */
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface ISymbolQuickTradeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMobileCommand BuyCommand { get; }
        IMobileCommand SellCommand { get; }
        ISizeViewModel SizeViewModel { get; }
        ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        bool AllowEdit { get; }
        void Activate();
        void Deactivate();
    }
}
