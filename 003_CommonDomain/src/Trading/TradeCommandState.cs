/*
 * Lifecycle state of a trade command. InProgress is zero and therefore the default.
 */
namespace Common.Domain.Trading
{
    public enum TradeCommandState
    {
        InProgress,
        Complete,
        PartialFill,
        Error,
        Rejected
    }
}
