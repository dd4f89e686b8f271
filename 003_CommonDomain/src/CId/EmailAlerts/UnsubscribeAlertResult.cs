/*
 * Result of unsubscribing from an alert. Both constructors keep SubsriptionId, so a failed result
 * still tells which subscription the error belongs to.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public class UnsubscribeAlertResult : ServerResult
    {
        public UnsubscribeAlertResult(long subsriptionId)
        {
            SubsriptionId = subsriptionId;
        }

        public UnsubscribeAlertResult(Error error, long subsriptionId) : base(error)
        {
            SubsriptionId = subsriptionId;
        }

        public long SubsriptionId { get; }
    }
}
