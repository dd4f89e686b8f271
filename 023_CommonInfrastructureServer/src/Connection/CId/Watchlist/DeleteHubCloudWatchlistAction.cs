/*
 * Wraps a hub-cloud remove request for a watchlist as a promise-based action. The outcome is
 * reported as a plain ServerResult with no domain object.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Connection.CId.HubCloudRequestCreator;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    public class DeleteHubCloudWatchlistAction : HubCloudAction<ProtoHubCloudRemoveReq, ProtoHubCloudRemoveRes>
    {
        /// <summary>
        /// Accepts any HubCloudObject. The watchlist request creator's Remove builds the request.
        /// </summary>
        [Obsolete("Use async await instead")]
        public DeleteHubCloudWatchlistAction(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudRequestCreator<HubCloudWatchlist> requestCreator,
            HubCloudObject watchlist)
            : base(cIdMainConnectionManager, requestCreator.Remove(watchlist))
        {
        }
    }
}
