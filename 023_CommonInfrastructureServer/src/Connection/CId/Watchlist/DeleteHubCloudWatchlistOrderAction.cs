/*
 * Wraps a hub-cloud remove request for a watchlist order as a promise-based action. The result is
 * a plain ServerResult that carries success or the error.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class DeleteHubCloudWatchlistOrderAction : HubCloudAction<ProtoHubCloudRemoveReq, ProtoHubCloudRemoveRes>
    {
        /// <summary>
        /// The remove request is built once, in the base constructor call.
        /// </summary>
        [Obsolete("Use async await instead")]
        public DeleteHubCloudWatchlistOrderAction(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudRequestCreator<HubCloudWatchlistOrder> requestCreator,
            HubCloudObject watchlistOrder)
            : base(cIdMainConnectionManager, requestCreator.Remove(watchlistOrder))
        {
        }
    }
}
