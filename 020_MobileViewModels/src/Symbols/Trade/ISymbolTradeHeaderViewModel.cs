/*
 * Header for a symbol trade screen that combines info and quotes view models with the status and
 * favourite button states. It has explicit Activate and Deactivate calls, separate from disposal.
 */
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Common.ViewModels.Threading;
using System;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeHeaderViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        ISymbolInfoViewModelPerDependency InfoViewModel { get; }
        ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        StatusButtonStatus StatusButtonStatus { get; }
        FavoriteButtonStatus FavoriteButtonStatus { get; }
        void Activate();
        void Deactivate();
    }
}
