/*
 * Writes sorted ask and bid quotes into the existing rows by index: row i shows the i-th quote of
 * each side, or hides that half when the side has fewer quotes. Each visible half also gets its
 * volume as a fraction of the largest volume on its own side. No rows are added or removed here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Symbols.MarketDepth;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
    [Export(InstanceKind.Single, typeof(IMarketDepthCollectionUpdateService))]
    public class MarketDepthCollectionUpdateService : IMarketDepthCollectionUpdateService
    {
        public void RefreshCollectionWithNewData(ObservableCollection<IMarketDepthItemViewModel> marketDepthItemsCollection,
            List<IMarketDepthItemModel> askMarketDepthItems, List<IMarketDepthItemModel> bidMarketDepthItems)
        {
            var askMaxVolume = GetMaxVolume(askMarketDepthItems);
            var bidMaxVolume = GetMaxVolume(bidMarketDepthItems);

            for (var i = 0; i < marketDepthItemsCollection.Count; i++)
            {
                var itemViewModel = marketDepthItemsCollection[i];

                UpdateDataOrHide(itemViewModel.AskViewModel, askMarketDepthItems, i, askMaxVolume);
                UpdateDataOrHide(itemViewModel.BidViewModel, bidMarketDepthItems, i, bidMaxVolume);
            }
        }

        private static void UpdateDataOrHide(IMarketDepthItemPartViewModel itemPartToRefresh, List<IMarketDepthItemModel> items, int itemIndex, decimal maxVolume)
        {
            if (items.Count > itemIndex)
            {
                var item = items[itemIndex];
                // The fraction is relative to the side's largest volume: volumes 2, 5 and 10 give
                // 0.2, 0.5 and 1.
                itemPartToRefresh.Update(item.Price, item.Volume, item.Volume / maxVolume);
            }
            else
            {
                itemPartToRefresh.Hide();
            }
        }

        private static decimal GetMaxVolume(List<IMarketDepthItemModel> marketDepthItems)
        {
            if (marketDepthItems.Count == 0)
            {
                // An empty side returns zero, but no division follows because UpdateDataOrHide
                // hides every half when the list is empty.
                return decimal.Zero;
            }

            return marketDepthItems.Max(model => model.Volume);
        }
    }
}
