/*
 * Describes the Autochartist card on the symbol overview. It shows one Autochartist view model at
 * a time, stepped with next and previous commands, with a string giving the current item and the
 * count. The last fully loaded view model is kept separately, next to a loading flag for the
 * image. The nullable time frame is switched through an async command, and a details command and a
 * visibility flag complete the card.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    using System;
    using System.ComponentModel;
    using Commands;
    using Commands.Async;
    using Common.Domain.TrendBars;
    using Common.ViewModels.SymbolInfo;
    using Mobile.ViewModels.Apps.TradeApp.Autochartists;

    public interface ISymbolOverviewAutochartistsCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        TimeFrame? TimeFrame { get; }
        bool IsVisible { get; }

        bool IsLoadingAutochartistImage{get;}

        IAutochartistViewModel AutochartistViewModel { get; }
        IAutochartistViewModel LastFullyLoadedAutochartistViewModel { get; }

        string SelectedAutochartistAndCountString { get; }

        IMobileCommand NextAutochartistCommand {get;}
        IMobileCommand PreviousAutochartistCommand {get;}
        IAsyncMobileRelayCommand SwitchTimeFrameCommand { get; }
        IMobileCommand ShowDetailsCommand {get;}
    }
}
