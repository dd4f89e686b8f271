/*
 * Why a pending order ended: it was cancelled, expired or rejected.
 */
namespace Common.Domain.Trading.Orders
{
    public enum PendingOrderCancellationReason
    {
        Cancelled,
        Expired,
        Rejected
    }
}
