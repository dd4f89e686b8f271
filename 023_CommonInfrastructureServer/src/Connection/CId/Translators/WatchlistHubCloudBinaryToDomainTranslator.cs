/*
 * Deserializes a stored cloud blob into a HubCloudWatchlist together with its key and version.
 * Null data, or any exception while deserializing or mapping, is logged as an error and gives null
 * instead of a throw, so callers have to filter out nulls. A broker name that is not set in the
 * message becomes null.
 */
using System.Linq;
using Common.Domain.CId.Watchlist;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IWatchlistHubCloudBinaryToDomainTranslator), typeof(IHubCloudBinaryToDomainTranslator<HubCloudWatchlist>))]
    public class WatchlistHubCloudBinaryToDomainTranslator : IWatchlistHubCloudBinaryToDomainTranslator
    {
        /// <summary>
        /// Static because the class keeps no per-instance state; every instance logs under the same
        /// class name.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WatchlistHubCloudBinaryToDomainTranslator");

        public HubCloudWatchlist ToDomain(string key, long version, byte[] data)
        {
            if (data == null)
            {
                _logger.Error($"WatchList with null data has been received, key={key}, version={version}");
                // Null is the failure signal here. The list translators skip such entries rather
                // than failing the whole response.
                return null;
            }
            try
            {
                var proto = ThreadSafeProtoSerializer.Deserialize<ProtoHubCloudSymbolWatchList>(data);
                // Items are converted in their stored order and copied into an array.
                return new HubCloudWatchlist(key, version, proto.SymbolWatchListId, proto.Name, GetBrokerName(proto),
                    proto.SymbolWatchListItem.Select(CreateHubCloudWatchlistItem).ToArray());
            }
            catch
            {
                // The catch takes every exception, from the mapping as well as the deserializer,
                // and logs only the key and version, not the exception itself.
                _logger.Error($"WatchList with invalid/corrupted data has been received, key={key}, version={version}");
                return null;
            }
        }

        private static HubCloudWatchlistItem CreateHubCloudWatchlistItem(ProtoHubCloudSymbolWatchListItem item)
        {
            return new HubCloudWatchlistItem(item.SymbolWatchListItemId, item.SymbolName);
        }

        private static string GetBrokerName(ProtoHubCloudSymbolWatchList symbolWatchList)
        {
            // An unset broker name gives null instead of the message's default value, so the
            // domain object can tell a missing broker from an empty one.
            if (!symbolWatchList.ShouldSerializeBrokerName())
            {
                return null;
            }

            return symbolWatchList.BrokerName;
        }
    }
}
