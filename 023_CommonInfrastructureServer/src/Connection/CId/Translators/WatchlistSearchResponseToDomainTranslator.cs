/*
 * Turns a cloud search response into a list of watchlists by passing each result's key, version
 * and data to the binary translator. Results that translator cannot read come back as null and are
 * dropped. The list keeps the response order and can be shorter than the response, or empty.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IWatchlistSearchResponseToDomainTranslator), typeof(ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlist>>))]
    public class WatchlistSearchResponseToDomainTranslator : IWatchlistSearchResponseToDomainTranslator
    {
        private readonly IWatchlistHubCloudBinaryToDomainTranslator _binaryToDomainTranslator;

        public WatchlistSearchResponseToDomainTranslator(IWatchlistHubCloudBinaryToDomainTranslator binaryToDomainTranslator)
        {
            _binaryToDomainTranslator = binaryToDomainTranslator;
        }

        public IList<HubCloudWatchlist> ToDomain(ProtoHubCloudSearchRes response)
        {
            var result = new List<HubCloudWatchlist>();
            foreach (var item in response.ResultItem)
            {
                // Each result is decoded on its own, so one bad entry does not stop the others;
                // the variable holds a watchlist despite its name.
                var symbol = _binaryToDomainTranslator.ToDomain(item.Key, item.Version, item.Data);
                // A null marks missing or corrupt data, already logged by the binary translator,
                // and is skipped.
                if (symbol != null)
                {
                    result.Add(symbol);
                }
            }

            return result;
        }
    }
}
