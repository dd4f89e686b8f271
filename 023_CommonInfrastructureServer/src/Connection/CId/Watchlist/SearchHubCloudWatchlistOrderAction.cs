/*
 * Runs a hub cloud search for watchlist orders. Each search item's key and value become a filter's
 * index name and index value. The order request creator builds the search request from those
 * filters, and the order translator turns the response into a list of HubCloudWatchlistOrder.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class SearchHubCloudWatchlistOrderAction : HubCloudAction<ProtoHubCloudSearchReq, ProtoHubCloudSearchRes, IList<HubCloudWatchlistOrder>>
    {
        [System.Obsolete("Use async await instead")]
        public SearchHubCloudWatchlistOrderAction(ICIdMainConnectionManager cIdMainConnectionManager,
            IWatchlistSearchOrderResponseToDomainTranslator translator,
            IHubCloudRequestCreator<HubCloudWatchlistOrder> requestCreator,
            IEnumerable<HubCloudSearchItem> searchItems)
            : base(cIdMainConnectionManager,
                translator,
                requestCreator.Search(searchItems.Select(item => new ProtoHubCloudFilter { IndexName = item.Key, IndexValue = item.Value })))
        {
        }
    }
}
