/*
 * Status values a deal can take, from fill and rejection outcomes to lifecycle states.
 */
namespace Common.Domain.Deals
{
    public enum DealStatus
    {
        Filled,
        PartiallyFilled,
        Rejected,
        Error,
        Missed,
        InternallyRejected,
        New,
        Open,
        Closed,
        Triggered,
        NonExecuted
    }
}
