/*
 * Wraps a hub-cloud create request for a single watchlist as a promise-based action. It builds the
 * request with the watchlist request creator, and the crud translator turns the response into a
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
    public class CreateHubCloudWatchlistAction : HubCloudAction<ProtoHubCloudCreateReq, ProtoHubCloudCreateRes, HubCloudObjectVersion>
    {
        /// <summary>
        /// The request is created once, at construction. Changes made to the watchlist afterwards
        /// are not sent.
        /// </summary>
        [Obsolete("Use async await instead")]
        public CreateHubCloudWatchlistAction(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudCrudTranslator crudTranslator,
            IHubCloudRequestCreator<HubCloudWatchlist> watchlistRequestCreator,
            HubCloudWatchlist watchlist)
            : base(cIdMainConnectionManager, crudTranslator, watchlistRequestCreator.Create(watchlist))
        {
        }
    }
}
