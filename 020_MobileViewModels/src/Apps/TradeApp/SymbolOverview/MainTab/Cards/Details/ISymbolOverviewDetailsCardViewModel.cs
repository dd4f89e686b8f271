/*
 * Describes the details card: a sequence of symbol property view models, a symbol description, and
 * an inverted rate view model paired with its own visibility flag.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Common.ViewModels.SymbolInfo;
    
    public interface ISymbolOverviewDetailsCardViewModel: ISymbolOverviewCardViewModel, IDisposable, INotifyPropertyChanged
    {
        IEnumerable<ISymbolPropertyViewModel> PropertiesBlock { get; }
        IInvertedRateViewModel InvertedRate { get; }
        bool IsInvertedRateVisible { get; }
        string SymbolDescription { get; }
    }
}
