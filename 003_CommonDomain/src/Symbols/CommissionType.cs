/*
 * Ways a commission amount is measured: per volume, per lot, or as a percentage.
 */
namespace Common.Domain.Symbols
{
    public enum CommissionType
    {
        UsdPerMillionUsdVolume,
        UsdPerOneLot,
        PercentageOfTradingVolume,
        QuoteCurrencyPerOneLot
    }
}
