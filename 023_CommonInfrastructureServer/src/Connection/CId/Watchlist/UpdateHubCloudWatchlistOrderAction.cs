/*
 * Sends a hub cloud update for one watchlist order. The order request creator builds the update
 * request from the whole order, and the crud translator maps the response to the
 * HubCloudObjectVersion that the action yields.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class UpdateHubCloudWatchlistOrderAction : HubCloudAction<ProtoHubCloudUpdateReq, ProtoHubCloudUpdateRes, HubCloudObjectVersion>
    {
        [System.Obsolete("Use async await instead")]
        public UpdateHubCloudWatchlistOrderAction(ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudCrudTranslator crudTranslator,
            IHubCloudRequestCreator<HubCloudWatchlistOrder> requestCreator,
            HubCloudWatchlistOrder watchlistOrder)
            : base(cIdMainConnectionManager,
                crudTranslator,
                requestCreator.Update(watchlistOrder))
        {
        }
    }
}
