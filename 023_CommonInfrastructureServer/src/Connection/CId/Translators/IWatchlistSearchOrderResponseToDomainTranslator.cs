using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Reads the watchlist order of a hub cloud search response.
    /// </summary>
    public interface IWatchlistSearchOrderResponseToDomainTranslator : ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlistOrder>>
    {
    }
}
