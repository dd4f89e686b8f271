/*
 * Describes the news card: a visibility flag, the main news info view model, and commands for more
 * events and for details.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    using System;
    using System.ComponentModel;
    using Commands;
    using Common.ViewModels.SymbolInfo;
    using News;
    
    public interface ISymbolOverviewNewsCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        bool IsVisible { get; }

        INewsInfoViewModel MainNewsInfoViewModel { get; }
        IMobileCommand MoreEventsCommand { get; }
        IMobileCommand ShowDetailsCommand { get; }
    }
}
