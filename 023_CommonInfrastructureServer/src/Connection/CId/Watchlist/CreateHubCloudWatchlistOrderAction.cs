/*
 * Wraps a hub-cloud create request for a watchlist order as a promise-based action. The order's
 * request creator builds the request, and the crud translator maps the successful response to a
 * HubCloudObjectVersion.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class CreateHubCloudWatchlistOrderAction : HubCloudAction<ProtoHubCloudCreateReq, ProtoHubCloudCreateRes, HubCloudObjectVersion>
    {
        /// <summary>
        /// Create runs here, during the base constructor call. The request reflects the order as it
        /// is at construction.
        /// </summary>
        [Obsolete("Use async await instead")]
        public CreateHubCloudWatchlistOrderAction(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudCrudTranslator crudTranslator,
            IHubCloudRequestCreator<HubCloudWatchlistOrder> requestCreator,
            HubCloudWatchlistOrder watchlistOrder)
            : base(cIdMainConnectionManager, crudTranslator, requestCreator.Create(watchlistOrder))
        {
        }
    }
}
