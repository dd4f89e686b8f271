/*
 * Expected deposit bands in euros, ordered from smallest to largest, valued 0 to 3.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum ExpectedDeposit
    {
        Less10000Euro,
        Between10001To50000Euro,
        Between50001To100000Euro,
        MoreThan100001Euro
    }
}
