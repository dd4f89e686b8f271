/*
 * Intended holding periods from day trading up to over ten years, valued 0 to 5.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum HoldInvestment
    {
        ForDayTrading,
        LessThanAYear,
        Between1To3Years,
        Between3To5Years,
        Between5To10Years,
        MoreThan10Years
    }
}
