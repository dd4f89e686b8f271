/*
 * Deserializes a stored cloud blob that holds the display order of watchlists. Unlike the
 * watchlist translator, it never returns null. When the data is null or cannot be deserialized, it
 * builds an order with only the key, the version and the server's broker name, so callers always
 * get an object. Only the deserialization failure is logged; null data counts as a normal empty
 * order.
 */
using Common.Domain.CId.Watchlist;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IWatchlistOrderHubCloudBinaryToDomainTranslator), typeof(IHubCloudBinaryToDomainTranslator<HubCloudWatchlistOrder>))]
    public class WatchlistOrderHubCloudBinaryToDomainTranslator : IWatchlistOrderHubCloudBinaryToDomainTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WatchlistOrderHubCloudBinaryToDomainTranslator");
        /// <summary>
        /// Supplies the broker name for the fallback orders built when there is no usable data.
        /// </summary>
        private readonly IServerParametersService _serverParametersService;

        public WatchlistOrderHubCloudBinaryToDomainTranslator(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        public HubCloudWatchlistOrder ToDomain(string key, long version, byte[] data)
        {
            if (data == null)
            {
                // Missing data is not treated as an error. It yields an order with no item keys,
                // tagged with the server's broker name.
                return new HubCloudWatchlistOrder(key, version, _serverParametersService.ImmutableSimplifiedBrokerName);
            }

            try
            {
                var watchlistOrder = ThreadSafeProtoSerializer.Deserialize<ProtoHubCloudSymbolWatchListOrder>(data);
                // Item keys are copied into an array in stored order. The broker name comes from
                // the message and may be null, unlike the fallback path.
                return new HubCloudWatchlistOrder(key, version, GetBrokerName(watchlistOrder), watchlistOrder.ItemKey.ToArray());
            }
            catch
            {
                _logger.Error($"Cannot deserialize watchlist order object. Key={key}, version={version}");
                // Corrupt data falls back to the same default as missing data, so a bad blob looks
                // like an empty order to the caller.
                return new HubCloudWatchlistOrder(key, version, _serverParametersService.ImmutableSimplifiedBrokerName);
            }
        }

        private static string GetBrokerName(ProtoHubCloudSymbolWatchListOrder watchlistOrder)
        {
            // An unset broker name gives null rather than the field's default value.
            if (!watchlistOrder.ShouldSerializeBrokerName())
            {
                return null;
            }

            return watchlistOrder.BrokerName;
        }
    }
}
