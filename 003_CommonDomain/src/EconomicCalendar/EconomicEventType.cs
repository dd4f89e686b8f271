/*
 * Economic event categories with explicit values from 1 to 11, so no member equals 0 and a default
 * value of this enum matches none of them.
 */
namespace Common.Domain.EconomicCalendar
{
    public enum EconomicEventType
    {
        InterestRates = 1,

        LiquidityAndBalance = 2,

        ConsumptionAndInflation = 3,

        IndustrialAndNonIndustrialActivity = 4,

        Government = 5,

        ConfidenceIndices = 6,

        Employment = 7,

        CentralBanks = 8,

        Holidays = 9,

        Credit = 10,

        Bonds = 11
    }
}
