/*
 * Lists how a trade statistic value is formatted, with explicit fixed numbers.
 */
namespace Common.Domain.TradeStatistics
{
    public enum TradeStatisticItemType
    {
        Money = 0,
        Integer = 1,
        Percent = 2,
        TotalTime = 3,
        MoneyWithUsdSignAsPrefix = 4,
        MoneyWithPrecisionOfDepositAsset = 5,
        MoneyWithPrecision8 = 6
    }
}
