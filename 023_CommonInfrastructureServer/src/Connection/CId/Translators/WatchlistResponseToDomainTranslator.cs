/*
 * Turns a cloud get-all response into a list of watchlists by passing each item's key, version and
 * data to the binary translator. Items it cannot read come back as null and are left out. The list
 * keeps the response order and can be shorter than the response, or empty.
 */
using System.Collections.Generic;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IWatchlistResponseToDomainTranslator), typeof(ITranslator<ProtoHubCloudGetAllRes, IList<HubCloudWatchlist>>))]
    public class WatchlistResponseToDomainTranslator : IWatchlistResponseToDomainTranslator
    {
        private readonly IWatchlistHubCloudBinaryToDomainTranslator _binaryToDomainTranslator;

        public WatchlistResponseToDomainTranslator(IWatchlistHubCloudBinaryToDomainTranslator binaryToDomainTranslator)
        {
            _binaryToDomainTranslator = binaryToDomainTranslator;
        }

        public IList<HubCloudWatchlist> ToDomain(ProtoHubCloudGetAllRes response)
        {
            var result = new List<HubCloudWatchlist>();
            foreach (var item in response.Item)
            {
                // Each item is decoded on its own, so one corrupt entry does not stop the rest
                // from being returned.
                var watchlistObject = _binaryToDomainTranslator.ToDomain(item.Key, item.Version, item.Data);
                // Null marks missing or corrupt data, which the binary translator has already
                // logged; such items are skipped.
                if (watchlistObject != null)
                {
                    result.Add(watchlistObject);
                }
            }
            return result;
        }
    }
}
