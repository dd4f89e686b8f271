using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Reads the watchlists of a hub cloud get-all response.
    /// </summary>
    public interface IWatchlistResponseToDomainTranslator : ITranslator<ProtoHubCloudGetAllRes, IList<HubCloudWatchlist>>
    {
    }
}
