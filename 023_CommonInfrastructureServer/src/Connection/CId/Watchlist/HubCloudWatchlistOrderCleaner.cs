/*
 * Removes from a watchlist order list every order whose key differs from the one valid key. Each
 * removed order is also asked to be deleted through the watchlist service.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IHubCloudWatchlistOrderCleaner))]
    public class HubCloudWatchlistOrderCleaner : IHubCloudWatchlistOrderCleaner
    {
        private readonly IHubCloudWatchlistService _hubCloudWatchlistService;

        public HubCloudWatchlistOrderCleaner(IHubCloudWatchlistService hubCloudWatchlistService)
        {
            _hubCloudWatchlistService = hubCloudWatchlistService;
        }

        /// <summary>
        /// For example, keys A, B, A with validOrderKey A remove only B. Object.Equals also handles
        /// null keys, so with a null validOrderKey only orders with a null key are kept.
        /// </summary>
        public void Clean(IList<HubCloudWatchlistOrder> watchlistOrderList, string validOrderKey)
        {
            // A null or empty list returns without contacting the service.
            if (watchlistOrderList.IsNullOrEmpty())
            {
                return;
            }

            // ToArray snapshots the matches, so removing them from the list does not disturb the
            // enumeration.
            foreach (var order in watchlistOrderList.Where(order => !Equals(order.Key, validOrderKey)).ToArray())
            {
                watchlistOrderList.Remove(order);

                _hubCloudWatchlistService.RemoveWatchListOrder(order);
            }
        }
    }
}
