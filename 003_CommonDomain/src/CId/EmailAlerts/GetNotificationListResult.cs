/*
 * Bundles the three notification lists returned by one request (margin calls, price alerts and
 * email alerts) with the success flag and the error, which are passed through to ServerResult.
 */
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public class GetNotificationListResult : ServerResult
    {
        /// <summary>Gets the List of available Margin calls</summary>
        public IEnumerable<CIdMarginCall> MarginCalls { get; private set; }

        /// <summary>Gets the list of available Price alerts</summary>
        public IEnumerable<CIdPriceAlert> PriceAlerts { get; private set; }

        /// <summary>Gets the Email Alerts</summary>
        public IEnumerable<ICIdEmailAlert> Notitfications { get; private set; }

        public GetNotificationListResult(
            bool success,
            IEnumerable<CIdMarginCall> marginCalls,
            IEnumerable<CIdPriceAlert> priceAlerts,
            IEnumerable<ICIdEmailAlert> notitfications,
            Error error)
            : base(success, error)
        {
            // Only the sequence references are stored, not copies. A lazily built sequence is
            // therefore evaluated again each time it is enumerated, and on failure each property
            // holds whatever the caller passed, null included.
            MarginCalls = marginCalls;
            PriceAlerts = priceAlerts;
            Notitfications = notitfications;
        }
    }
}
