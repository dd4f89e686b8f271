/*
 * Translates a cloud search response for watchlist order objects into a list of domain orders. At
 * most one result is expected. When more arrive, a warning listing each result's key, version,
 * broker name and item keys is logged, but every result is still translated and returned in order.
 * Each item goes through the order binary translator, whose shown implementation yields a default
 * order rather than null for missing or corrupt data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Domain.CId.Watchlist;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(IWatchlistSearchOrderResponseToDomainTranslator), typeof(ITranslator<ProtoHubCloudSearchRes, IList<HubCloudWatchlistOrder>>))]
    public class WatchlistSearchOrderResponseToDomainTranslator : IWatchlistSearchOrderResponseToDomainTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WatchlistSearchOrderResponseToDomainTranslator");
        private readonly IWatchlistOrderHubCloudBinaryToDomainTranslator _binaryToDomainTranslator;

        public WatchlistSearchOrderResponseToDomainTranslator(IWatchlistOrderHubCloudBinaryToDomainTranslator binaryToDomainTranslator)
        {
            _binaryToDomainTranslator = binaryToDomainTranslator;
        }

        public IList<HubCloudWatchlistOrder> ToDomain(ProtoHubCloudSearchRes response)
        {
            // An empty or single-item response is normal and logs nothing.
            if (response.ResultItem.Count > 1)
            {
                ReportInvalidCloudData(response);
            }

            // Results are not filtered for null, unlike the watchlist list translators.
            return response.ResultItem.Select(o => _binaryToDomainTranslator.ToDomain(o.Key, o.Version, o.Data)).ToList();
        }

        private void ReportInvalidCloudData(ProtoHubCloudSearchRes response)
        {
            var errorMessage = new StringBuilder();
            // All result keys are joined with semicolons on the first line, so the duplicates can
            // be seen at a glance.
            errorMessage.AppendLine("Received WatchListOrder contains more than one ProtoHubCloudObject, which is unexpected. Keys received: " + string.Join(";", response.ResultItem.Select(o => o.Key)));
            errorMessage.AppendLine("Received objects contains following:");
            for (var i = 0; i < response.ResultItem.Count; i++)
            {
                var responseObject = response.ResultItem[i];
                // Each result is decoded again just for the log, so a response with several items
                // is deserialized twice.
                var deserialized = _binaryToDomainTranslator.ToDomain(responseObject.Key, responseObject.Version, responseObject.Data);
                errorMessage.AppendLine($"{i}: Key={responseObject.Key}, Version={responseObject.Version}");
                // The fallback to an empty array keeps string.Join from failing when an order
                // carries no item keys.
                errorMessage.AppendLine($"{i}: BrokerName={deserialized.BrokerName}, Items={string.Join(";", deserialized.ItemKeys ?? new string[0])}");
            }
            // Logged as a warning rather than an error because the results are still returned to
            // the caller.
            _logger.Warn(errorMessage.ToString());
        }
    }
}
