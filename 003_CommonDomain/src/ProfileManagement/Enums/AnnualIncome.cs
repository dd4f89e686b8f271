/*
 * Seven annual income buckets, taking implicit values 0 to 6.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AnnualIncome
    {
        Range1,
        Range2,
        Range3,
        Range4,
        Range5,
        Range6,
        Range7
    }
}
