/*
 * Runs a hub cloud search for watchlists. Each search item's key and value become a filter's index
 * name and index value. The request creator builds the search request from those filters, and the
 * watchlist translator turns the response into a list of HubCloudWatchlist.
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
    public class SearchHubCloudWatchlistAction : HubCloudAction<ProtoHubCloudSearchReq, ProtoHubCloudSearchRes, IList<HubCloudWatchlist>>
    {
        [System.Obsolete("Use async await instead")]
        public SearchHubCloudWatchlistAction(ICIdMainConnectionManager cIdMainConnectionManager,
            IWatchlistSearchResponseToDomainTranslator translator,
            IHubCloudRequestCreator<HubCloudWatchlist> requestCreator,
            IEnumerable<HubCloudSearchItem> searchItems)
            : base(cIdMainConnectionManager,
                translator,
                requestCreator.Search(searchItems.Select(item => new ProtoHubCloudFilter { IndexName = item.Key, IndexValue = item.Value })))
        {
        }
    }
}
