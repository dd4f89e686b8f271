/*
 * Builds the fixed list of rows for the trade statistics table from one aggregated statistic,
 * choosing for each row a localized name, the all, long and short values, a formatting type and a
 * tooltip. The rows come from an iterator, so nothing runs until the sequence is enumerated, and
 * every enumeration creates new row objects through the item factory. Null-conditional access
 * throughout means a null statistic, or a null sub-statistic, still yields every row, just with
 * null values that the row view model later shows as a dash. The provider factory returns a new
 * provider on each call, all sharing the injected item factory.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Common.Domain.TradeStatistics;
using Mobile.LocalizedStrings;
using Common.Domain.Statistic;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public sealed class ServerTradeStatisticsProvider : IServerTradeStatisticsProvider
    {
        private readonly IServerTradeStatisticItemFactory _serverTradeStatisticItemFactory;

        public ServerTradeStatisticsProvider(IServerTradeStatisticItemFactory serverTradeStatisticItemFactory)
        {
            _serverTradeStatisticItemFactory = serverTradeStatisticItemFactory;
        }

        /// <summary>
        /// Returns the deferred sequence without enumerating it; the statistic reference is
        /// captured and its values are read only when a consumer iterates, so whatever it holds at
        /// that moment is used.
        /// </summary>
        public IEnumerable<IServerTradeStatisticItem> CreateReportStatistics(IAggregatedSymbolDayStatistic aggregatedStatistic)
        {
            return GetTradeStatisticItem(aggregatedStatistic);
        }

        /// <summary>
        /// Yields fifteen rows in a fixed order, which is the order they appear in the table;
        /// inserting a row here shifts the position of every row after it.
        /// </summary>
        private IEnumerable<IServerTradeStatisticItem> GetTradeStatisticItem(IAggregatedSymbolDayStatistic aggregatedStatistic)
        {
            // Net profit is formatted with the deposit asset's digit count, so its decimals follow
            // the account currency.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_NetProfit,
                                                                 aggregatedStatistic?.NetProfit?.All,
                                                                 aggregatedStatistic?.NetProfit?.Long,
                                                                 aggregatedStatistic?.NetProfit?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset,
                                                                 MobileStrings.TradeStatistics_NetProfitTooltip);

            // Profit factor is a ratio rather than money, but it goes through the formatter's
            // precision-8 method that trims trailing zeroes instead of the deposit-asset
            // precision.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_ProfitFactor,
                                                                 aggregatedStatistic?.ProfitFactor?.All,
                                                                 aggregatedStatistic?.ProfitFactor?.Long,
                                                                 aggregatedStatistic?.ProfitFactor?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecision8,
                                                                 MobileStrings.TradeStatistics_ProfitFactorTooltip);

            // Commission values are negated before storing, so a commission of 12.5 is displayed
            // as -12.5; the lifted minus keeps null as null, so a missing value still shows as a
            // dash.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.Commission,
                                                                 -aggregatedStatistic?.Commission?.All,
                                                                 -aggregatedStatistic?.Commission?.Long,
                                                                 -aggregatedStatistic?.Commission?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset,
                                                                 MobileStrings.TradeStatistics_CommissionTooltip);

            // Trade counts use the integer type, formatted with group separators and no decimals,
            // so 1234 becomes "1,234" in an English culture.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_TotalTrades,
                                                                 aggregatedStatistic?.TotalTrades?.All,
                                                                 aggregatedStatistic?.TotalTrades?.Long,
                                                                 aggregatedStatistic?.TotalTrades?.Short,
                                                                 TradeStatisticItemType.Integer,
                                                                 MobileStrings.TradeStatistics_TotalTradesTooltip);

            // Same integer formatting as the total trades row.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.WinningTrades,
                                                                 aggregatedStatistic?.WinningTrades?.All,
                                                                 aggregatedStatistic?.WinningTrades?.Long,
                                                                 aggregatedStatistic?.WinningTrades?.Short,
                                                                 TradeStatisticItemType.Integer,
                                                                 MobileStrings.TradeStatistics_WinningTradesTooltip);

            // Largest winning trade shares the deposit-asset precision with the other money rows.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_LargestWinningTrade,
                                                                 aggregatedStatistic?.LargestWinningTrade?.All,
                                                                 aggregatedStatistic?.LargestWinningTrade?.Long,
                                                                 aggregatedStatistic?.LargestWinningTrade?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset,
                                                                 MobileStrings.TradeStatistics_LargestWinningTradeTooltip);

            // Integer row, formatted like winning trades.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.LosingTrades,
                                                                 aggregatedStatistic?.LosingTrades?.All,
                                                                 aggregatedStatistic?.LosingTrades?.Long,
                                                                 aggregatedStatistic?.LosingTrades?.Short,
                                                                 TradeStatisticItemType.Integer,
                                                                 MobileStrings.TradeStatistics_LosingTradesTooltip);

            // Read from LargestLosingTrade and formatted with the deposit-asset precision.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_LargestLoosingTrade,
                                                                 aggregatedStatistic?.LargestLosingTrade?.All,
                                                                 aggregatedStatistic?.LargestLosingTrade?.Long,
                                                                 aggregatedStatistic?.LargestLosingTrade?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset,
                                                                 MobileStrings.TradeStatistics_LargestLoosingTrade);

            // Average trade result, money with the deposit-asset precision.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_AverageTrade,
                                                                 aggregatedStatistic?.AverageTrade?.All,
                                                                 aggregatedStatistic?.AverageTrade?.Long,
                                                                 aggregatedStatistic?.AverageTrade?.Short,
                                                                 TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset,
                                                                 MobileStrings.TradeStatistics_AverageTradeTooltip);

            // Pips use the plain Money type, meaning the "n" format with the culture's default
            // decimal count rather than the deposit precision.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.TradeStatistic_TotalPips,
                                                                 aggregatedStatistic?.TotalPipsWon?.All,
                                                                 aggregatedStatistic?.TotalPipsWon?.Long,
                                                                 aggregatedStatistic?.TotalPipsWon?.Short,
                                                                 TradeStatisticItemType.Money,
                                                                 MobileStrings.ServerTradeStatisticsProvider_TotalPipsToolTip);

            // Average pips per trade, in the same plain "n" format as total pips.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.TradeStatistic_AveragePips,
                                                                 aggregatedStatistic?.AveragePipsWonPerTrade?.All,
                                                                 aggregatedStatistic?.AveragePipsWonPerTrade?.Long,
                                                                 aggregatedStatistic?.AveragePipsWonPerTrade?.Short,
                                                                 TradeStatisticItemType.Money,
                                                                 MobileStrings.TradeStatisticItem_AveragePipsToolTip);

            // Durations are passed as seconds and rendered by the TotalTime case as days plus
            // h:mm:ss; an average of 0 seconds shows as a dash because zero counts as missing.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.TradeStatistic_AverageTradeDuration,
                                                                 aggregatedStatistic?.AverageTradeDurationInSeconds?.All,
                                                                 aggregatedStatistic?.AverageTradeDurationInSeconds?.Long,
                                                                 aggregatedStatistic?.AverageTradeDurationInSeconds?.Short,
                                                                 TradeStatisticItemType.TotalTime,
                                                                 MobileStrings.ServerTradeStatisticsProvider_AverageTradeDurationToolTip);

            // Volume gets a "$ " prefix from its type regardless of the deposit asset, so 2500
            // becomes "$ 2,500.00" in an English culture.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.TradeStatistic_VolumeTraded,
                                                                 aggregatedStatistic?.UsdVolumeTraded?.All,
                                                                 aggregatedStatistic?.UsdVolumeTraded?.Long,
                                                                 aggregatedStatistic?.UsdVolumeTraded?.Short,
                                                                 TradeStatisticItemType.MoneyWithUsdSignAsPrefix,
                                                                 MobileStrings.ServerTradeStatisticsProvider_TheTotalVolumeTraded);

            // Sharpe ratio exists only for all trades; Long and Short are passed as null, so those
            // cells show a dash.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_SharpeRatio,
                                                                 aggregatedStatistic?.SharpeRatioAll,
                                                                 null,
                                                                 null,
                                                                 TradeStatisticItemType.Money,
                                                                 MobileStrings.TradeStatistics_SharpeRatioTooltip);

            // Same all-only layout as the Sharpe row.
            yield return _serverTradeStatisticItemFactory.Create(MobileStrings.BacktestingView_SortinoRatio,
                                                                 aggregatedStatistic?.SortinoRatioAll,
                                                                 null,
                                                                 null,
                                                                 TradeStatisticItemType.Money,
                                                                 MobileStrings.TradeStatistics_SortinoRatioTooltip);
        }
    }

    /// <summary>
    /// Exported as one shared instance; each Create call returns a fresh provider, although a
    /// provider holds no state beyond the item factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerTradeStatisticsProviderFactory))]
    public class ServerTradeStatisticsProviderFactory : IServerTradeStatisticsProviderFactory
    {
        private readonly IServerTradeStatisticItemFactory _serverTradeStatisticItemFactory;

        public ServerTradeStatisticsProviderFactory(IServerTradeStatisticItemFactory serverTradeStatisticItemFactory)
        {
            _serverTradeStatisticItemFactory = serverTradeStatisticItemFactory;
        }

        public IServerTradeStatisticsProvider Create()
        {
            return new ServerTradeStatisticsProvider(_serverTradeStatisticItemFactory);
        }
    }
}
