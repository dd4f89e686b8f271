/*
 * Describes the symbol description card: HTML description text, an image as raw bytes with its own
 * visibility flag, and a visibility flag for the whole card.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    using System;
    using System.ComponentModel;
    using Common.ViewModels.SymbolInfo;

    public interface ISymbolOverviewSymbolDescriptionCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        bool IsVisible { get; }
        string DescriptionHtml { get; }
        byte[] ImageByteArray { get; }
        bool IsImageVisible { get; }
    }
}
