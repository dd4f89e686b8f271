/*
 * Trade statistic contract that takes its inputs through setters and exposes formatted outputs.
 * Callers push in the deposit currency, its digits, a period and an aggregated day statistic. The
 * period and statistic are write-only, so a caller cannot read back what it set. Outputs come as
 * nullable numbers and as preformatted strings, plus separate visibility flags for the drawdown
 * label and value.
 */
using System;
using System.ComponentModel;
using Common.Domain.Statistic;
using Common.ViewModels.Threading;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    public interface ICopyTradeStatisticViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The currency and its digits can be read and written, unlike the period and statistic
        /// below.
        /// </summary>
        string DepositCurrency { get; set; }
        int DepositCurrencyDigits { get; set; }

        TradeStatisticPeriod TradeStatisticPeriod { set; }
        IAggregatedSymbolDayStatistic Statistic { set; }

        string StatisticPeriodLabel { get; }
        decimal? NetProfit { get; }
        string NetProfitFormatted { get; }
        string ProfitFactorFormatted { get; }
        string CommissionFormatted { get; }
        decimal? MaxBalanceDrawdown { get; }
        bool IsMaxBalanceDrawdownLabelVisible { get; }
        bool IsMaxBalanceDrawdownValueVisible { get; }
        int? TotalTrades { get; }
        int? WinningTrades { get; }
        decimal? LargestWinningTrade { get; }
        string LargestWinningTradeFormatted { get; }
        int? LosingTrades { get; }
        decimal? LargestLosingTrade { get; }
        string LargestLosingTradeFormatted { get; }
        decimal? AverageTrade { get; }
        string AverageTradeFormatted { get; }
        decimal? SharpeRatio { get; }
        decimal? SortinoRatio { get; }
        decimal? TotalPipsWon { get; }
        decimal? AveragePipsWonPerTrade { get; }
        string AverageTradeDuration { get; }
        string UsdVolumeTraded { get; }
    }
}
