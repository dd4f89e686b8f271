/*
 * Describes the sentiment card: buy and sell percentages as integers, and a visibility value that
 * picks Gone, under quick trade, or under the chart.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    using System;
    using System.ComponentModel;
    using Common.ViewModels.SymbolInfo;

    public interface ISymbolOverviewSentimentsCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        int BuyPercentage { get; }
        int SellPercentage { get; }
        SymbolSentimentVisibility Visibility { get; }
    }
}
