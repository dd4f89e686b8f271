/*
 * Contract for refreshing an existing market depth row collection from separate ask and bid item
 * lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Common.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
	public interface IMarketDepthCollectionUpdateService
	{
		/// <summary>
		/// The ask list comes before the bid list, which is the reverse of the Bid/Ask order on the
		/// row view model.
		/// </summary>
		void RefreshCollectionWithNewData(ObservableCollection<IMarketDepthItemViewModel> marketDepthItemsCollection,
			List<IMarketDepthItemModel> askMarketDepthItems, List<IMarketDepthItemModel> bidMarketDepthItems);
	}
}
