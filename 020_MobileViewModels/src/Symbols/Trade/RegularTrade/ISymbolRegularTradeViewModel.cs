/*
 * Regular trade panel with buy and sell commands and a symbol info view model. Unlike the quick
 * trade panel, it declares no Activate or Deactivate.
 */
using Mobile.ViewModels.Symbols.Info;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using System;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    public interface ISymbolRegularTradeViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMobileCommand BuyCommand { get; }
        IMobileCommand SellCommand { get; }
        ISymbolInfoViewModelPerDependency SymbolInfoViewModel { get; }
    }
}
