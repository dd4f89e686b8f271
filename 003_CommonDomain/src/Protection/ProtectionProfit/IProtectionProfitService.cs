/*
 * Converts a nullable protection price into pips using the entry price, trade side and digits.
 */
namespace Common.Domain.Protection.ProtectionProfit
{
    public interface IProtectionProfitService
    {
        decimal CalculatePips(double? protectionPrice, double entryPrice, TradeSide tradeSide, DigitsInfo digitsInfo);
    }
}
