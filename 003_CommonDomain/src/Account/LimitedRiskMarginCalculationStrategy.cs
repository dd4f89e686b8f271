/*
 * Margin strategy choices; the explicit values stay the same even if members are reordered.
 */
namespace Common.Domain.Account
{
    public enum LimitedRiskMarginCalculationStrategy
    {
        Leverage = 0,
        Gsl = 1,
        GslAndLeverage = 2
    }
}
