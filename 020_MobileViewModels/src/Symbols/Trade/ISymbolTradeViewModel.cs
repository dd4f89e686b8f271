/*
 * Trade panel that holds both a regular and a quick trade view model, with a flag for whether
 * quick trade is enabled and explicit activation calls.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using System;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        bool IsQuickTradeEnabled { get; }
        ISymbolRegularTradeViewModel RegularTradeViewModel { get; }
        ISymbolQuickTradeViewModel QuickTradeViewModel { get; }
        void Activate();
        void Deactivate();
    }
}
