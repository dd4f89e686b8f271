using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Reads the watchlists of a hub cloud search response.
    /// </summary>
    public interface IWatchlistSearchResponseToDomainTranslator : ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlist>>
    {
    }
}
