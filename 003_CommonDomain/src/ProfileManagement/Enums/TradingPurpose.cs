/*
 * Trading purposes from intraday trading to capital preservation, valued 0 to 6 in declaration
 * order.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum TradingPurpose
    {
        IntradayTrading,
        ShortTermInvestments,
        Speculation,
        HedgingOfExposure,
        InvestmentPortfolioDiversification,
        BuyAndHoldInvestment,
        CapitalPreservation
    }
}
