/*
 * Contract for resizing a symbol's existing market depth row collection to a desired length.
 */
using System.Collections.ObjectModel;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
	public interface IMarketDepthCollectionSizeAdjustService
	{
		void AdjustCollectionCapacity(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength);
	}
}
