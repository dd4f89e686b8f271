using System;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public interface IAutochartistDetailsViewModel : IFullScreenViewModel, IAnalyticIdProvider, IDisposable
    {
        string SymbolName { get; }
        ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }
        IAutochartistTradeViewModel AutochartistTradeViewModel { get; }
        IExtendedAutochartistViewModel AutochartistViewModel { get; }

        IMobileCommand ShowCopyrightCommand { get; }
        bool ShowCopyright { get; }
    }
}
