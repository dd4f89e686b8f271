/*
 * Eight forex trade-count buckets for the last twelve months, valued 0 to 7.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AmountOfForexTradesLast12Months
    {
        Range1,
        Range2,
        Range3,
        Range4,
        Range5,
        Range6,
        Range7,
        Range8
    }
}
