/*
 * Five stock trade-count buckets for the last twelve months, valued 0 to 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AmountOfStocksTradesLast12Months
    {
        Range1,
        Range2,
        Range3,
        Range4,
        Range5
    }
}
