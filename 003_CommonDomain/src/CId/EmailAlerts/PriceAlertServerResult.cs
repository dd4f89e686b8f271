/*
 * Result of a price alert request, carrying the alert on success; the error constructor leaves
 * PriceAlert null.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public class PriceAlertServerResult : ServerResult
    {
        public PriceAlertServerResult(CIdPriceAlert priceAlert)
        {
            PriceAlert = priceAlert;
        }

        public PriceAlertServerResult(Error error) : base(error)
        {
        }

        public CIdPriceAlert PriceAlert { get; }
    }
}
