/*
 * Declares the market depth contracts. Each row pairs a bid part with an ask part. A collection
 * view model exposes its rows through a UI-thread collection, along with an emptiness flag.
 * Factories build rows and collections for a symbol. The page view model exposes one collection,
 * and a separate view model reports whether trading is active and when the next session starts.
 */
using System;
using System.ComponentModel;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemViewModel
    {
        IMarketDepthItemPartViewModel BidViewModel { get; }
        IMarketDepthItemPartViewModel AskViewModel { get; }
    }

    public interface IMarketDepthItemsCollectionViewModel : INotifyPropertyChanged, IDisposable
    {
        Mobile.ViewModels.Collections.IUIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection { get; }
        bool IsEmpty { get; }
    }

    public interface IMarketDepthItemsCollectionViewModelFactory
    {
        /// <summary>
        /// Fixes the collection at numberOfRows rows, while Create takes only the symbol.
        /// </summary>
        IMarketDepthItemsCollectionViewModel CreateWithFixedLength(ISymbol symbolModel, int numberOfRows);
        IMarketDepthItemsCollectionViewModel Create(ISymbol symbolModel);
    }

    public interface IMarketDepthItemViewModelFactory
    {
        IMarketDepthItemViewModel Create(ISymbol symbol);
    }

	public interface IMarketDepthPageViewModel : Mobile.ViewModels.Main.ActionButton.IActionButtonOwner, INotifyPropertyChanged
    {
		IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }
    }

    public interface IMarketDepthTradingAvailabilityViewModel : INotifyPropertyChanged, IDisposable
    {
        DateTime StartTimeOfNextSession { get; }
        TimeSpan TimeToNextOpenSession { get; }
        bool IsTradingActive { get; }
    }
}
