/*
 * Turns one aggregated statistic object and a chosen period into display values for a copy-trading
 * statistics screen. Three thread-safe mutable fields hold the inputs. Setting the period or the
 * statistic runs a callback that refreshes the calculated fields depending on it, and each of
 * those is published under its property name. Raw values read the statistic's All aggregate, and
 * formatted strings show "-" for a null or zero value. DepositCurrencyDigits is a plain property
 * that triggers no refresh, so it should be set before Statistic for the money strings to use it.
 * Dispose releases the three mutable fields.
 */
using System;
using Common.Domain.Statistic;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
	public class CopyTradeStatisticViewModel : Base.ViewModel, ICopyTradeStatisticViewModel, IDisposable
	{
		private readonly IMobileThreadSafeField<string> _depositCurrencyField;
		private readonly ICalculatedField<decimal?> _averagePipsWonPerTradeField;
		private readonly ICalculatedField<string> _averageTradeDurationField;
		private readonly ICalculatedField<decimal?> _averageTradeField;
		private readonly ICalculatedField<string> _averageTradeFormattedField;
		private readonly ICalculatedField<string> _commissionField;
		private readonly ICalculatedField<decimal?> _largestLosingTradeField;
		private readonly ICalculatedField<string> _largestLosingTradeFormattedField;
		private readonly ICalculatedField<decimal?> _largestWinningTradeField;
		private readonly ICalculatedField<string> _largestWinningTradeFormattedField;
		private readonly ICalculatedField<int?> _losingTradesField;
		private readonly ICalculatedField<decimal?> _maxBalanceDrawdownField;
		private readonly ICalculatedField<bool> _maxBalanceDrawdownLabelVisibleField;
		private readonly ICalculatedField<bool> _maxBalanceDrawdownValueVisibleField;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly ICalculatedField<decimal?> _netProfitField;
		private readonly ICalculatedField<string> _netProfitFormattedField;
		private readonly ICalculatedField<string> _profitFactorField;
		private readonly ICalculatedField<decimal?> _sharpeRatioField;
		private readonly ICalculatedField<decimal?> _sortinoRatioField;
		private readonly IMobileThreadSafeField<IAggregatedSymbolDayStatistic> _statisticField;
		private readonly IMobileThreadSafeField<TradeStatisticPeriod> _statisticPeriodField;
		private readonly ICalculatedField<string> _statisticPeriodLabelField;
		private readonly ICalculatedField<decimal?> _totalPipsWonField;
		private readonly ICalculatedField<int?> _totalTradesField;
		private readonly ICalculatedField<string> _usdVolumeTradedField;
		private readonly ICalculatedField<int?> _winningTradesField;

		public CopyTradeStatisticViewModel(IMoneyFormatter moneyFormatter)
		{
			_moneyFormatter = moneyFormatter;
			_depositCurrencyField = MobileThreadSafeFields.CreateMutable<string>(this);
			// Defaults to OneMonth; each change runs OnStatisticPeriodChanged.
			_statisticPeriodField = MobileThreadSafeFields.CreateMutable(this, TradeStatisticPeriod.OneMonth, OnStatisticPeriodChanged);
			// Starts as null, so until a statistic is assigned the numbers are null, the money
			// strings are "-", and the value-visibility flag is false. Each assignment runs
			// RefreshStatisticFields.
			_statisticField = MobileThreadSafeFields.CreateMutable<IAggregatedSymbolDayStatistic>(this, null, RefreshStatisticFields);

			// The calculated fields are created after the input fields because their delegates
			// read TradeStatisticPeriod and Statistic through them.
			_statisticPeriodLabelField = CalculatedFields.CreateCalculatedField(this, nameof(StatisticPeriodLabel), () => TradeStatisticPeriod.ToDisplayName());

			_netProfitField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit), () => Statistic?.NetProfit.All);
			_netProfitFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitFormatted), () => FormatMoney(Statistic?.NetProfit.All, DepositCurrencyDigits));
			// Profit factor is a ratio, so it gets a fixed precision of 8 instead of the currency
			// digits. Going through FormatMoney means a zero ratio also shows "-".
			_profitFactorField = CalculatedFields.CreateCalculatedField(this, nameof(ProfitFactorFormatted), () => FormatMoney(Statistic?.ProfitFactor.All, 8));
			_commissionField = CalculatedFields.CreateCalculatedField(this, nameof(CommissionFormatted), () => FormatMoney(Statistic?.Commission.All, DepositCurrencyDigits));
			_maxBalanceDrawdownField = CalculatedFields.CreateCalculatedField(this, nameof(MaxBalanceDrawdown), () => Statistic?.MaxBalanceDrawdown.All);
			// The drawdown label is shown only for the All period. Any other period, including the
			// OneMonth default, hides both the label and the value.
			_maxBalanceDrawdownLabelVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsMaxBalanceDrawdownLabelVisible), () => TradeStatisticPeriod == TradeStatisticPeriod.All);
			// Reads two other calculated fields, so it must be refreshed after them. Both refresh
			// methods keep that order.
			_maxBalanceDrawdownValueVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsMaxBalanceDrawdownValueVisible), () => IsMaxBalanceDrawdownLabelVisible && MaxBalanceDrawdown.HasValue);
			_totalTradesField = CalculatedFields.CreateCalculatedField(this, nameof(TotalTrades), () => (int?) Statistic?.TotalTrades.All);
			_winningTradesField = CalculatedFields.CreateCalculatedField(this, nameof(WinningTrades), () => (int?) Statistic?.WinningTrades.All);
			_largestWinningTradeField = CalculatedFields.CreateCalculatedField(this, nameof(LargestWinningTrade), () => Statistic?.LargestWinningTrade.All);
			_largestWinningTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(LargestWinningTradeFormatted), () => FormatMoney(Statistic?.LargestWinningTrade.All, DepositCurrencyDigits));
			_losingTradesField = CalculatedFields.CreateCalculatedField(this, nameof(LosingTrades), () => (int?) Statistic?.LosingTrades.All);
			_largestLosingTradeField = CalculatedFields.CreateCalculatedField(this, nameof(LargestLosingTrade), () => Statistic?.LargestLosingTrade.All);
			_largestLosingTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(LargestLosingTradeFormatted), () => FormatMoney(Statistic?.LargestLosingTrade.All, DepositCurrencyDigits));
			_averageTradeField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTrade), () => Statistic?.AverageTrade.All);
			_averageTradeFormattedField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTradeFormatted), () => FormatMoney(Statistic?.AverageTrade.All, DepositCurrencyDigits));
			_sharpeRatioField = CalculatedFields.CreateCalculatedField(this, nameof(SharpeRatio), () => Statistic?.SharpeRatioAll);
			_sortinoRatioField = CalculatedFields.CreateCalculatedField(this, nameof(SortinoRatio), () => Statistic?.SortinoRatioAll);
			_totalPipsWonField = CalculatedFields.CreateCalculatedField(this, nameof(TotalPipsWon), () => Statistic?.TotalPipsWon.All);
			_averagePipsWonPerTradeField = CalculatedFields.CreateCalculatedField(this, nameof(AveragePipsWonPerTrade), () => Statistic?.AveragePipsWonPerTrade.All);
			_averageTradeDurationField = CalculatedFields.CreateCalculatedField(this, nameof(AverageTradeDuration), CalculateAverageTradeDuration);
			_usdVolumeTradedField = CalculatedFields.CreateCalculatedField(this, nameof(UsdVolumeTraded), CalculateUsdVolumeTraded);
		}

		public TradeStatisticPeriod TradeStatisticPeriod
		{
			get => _statisticPeriodField.Get();
			set => _statisticPeriodField.Set(value);
		}

		public string DepositCurrency
		{
			get => _depositCurrencyField.Get();
			set => _depositCurrencyField.Set(value);
		}

		/// <summary>
		/// Changing this raises no refresh. The formatted money values pick up a new digit count
		/// only when Statistic is next assigned.
		/// </summary>
		public int DepositCurrencyDigits { get; set; }

		public IAggregatedSymbolDayStatistic Statistic
		{
			get => _statisticField.Get();
			set => _statisticField.Set(value);
		}

		public string StatisticPeriodLabel => _statisticPeriodLabelField.Value;
		public string NetProfitFormatted => _netProfitFormattedField.Value;
		public decimal? NetProfit => _netProfitField.Value;
		public string ProfitFactorFormatted => _profitFactorField.Value;
		public string CommissionFormatted => _commissionField.Value;
		public decimal? MaxBalanceDrawdown => _maxBalanceDrawdownField.Value;
		public bool IsMaxBalanceDrawdownLabelVisible => _maxBalanceDrawdownLabelVisibleField.Value;
		public bool IsMaxBalanceDrawdownValueVisible => _maxBalanceDrawdownValueVisibleField.Value;
		public int? TotalTrades => _totalTradesField.Value;
		public int? WinningTrades => _winningTradesField.Value;
		public decimal? LargestWinningTrade => _largestWinningTradeField.Value;
		public string LargestWinningTradeFormatted => _largestWinningTradeFormattedField.Value;
		public int? LosingTrades => _losingTradesField.Value;
		public decimal? LargestLosingTrade => _largestLosingTradeField.Value;
		public string LargestLosingTradeFormatted => _largestLosingTradeFormattedField.Value;
		public decimal? AverageTrade => _averageTradeField.Value;
		public string AverageTradeFormatted => _averageTradeFormattedField.Value;
		public decimal? SharpeRatio => _sharpeRatioField.Value;
		public decimal? SortinoRatio => _sortinoRatioField.Value;
		public decimal? TotalPipsWon => _totalPipsWonField.Value;
		public decimal? AveragePipsWonPerTrade => _averagePipsWonPerTradeField.Value;
		public string AverageTradeDuration => _averageTradeDurationField.Value;
		public string UsdVolumeTraded => _usdVolumeTradedField.Value;

		/// <summary>
		/// Null and zero both give "-", so a real zero amount is shown as a dash. Any other value
		/// goes to the money formatter; for example, 12.5 with 2 digits is formatted at a precision
		/// of 2.
		/// </summary>
		private string FormatMoney(decimal? value, int digits)
		{
			if ((value == null) || (value == 0))
				return "-";

			return _moneyFormatter.FormatWithPrecision(value.Value, digits);
		}

		/// <summary>
		/// A missing statistic or a zero volume gives "-". Otherwise the USD volume is formatted
		/// with ToAmountWithPowerPrefixString, passing 2.
		/// </summary>
		private string CalculateUsdVolumeTraded()
		{
			decimal? description = Statistic?.UsdVolumeTraded.All;
			if ((description == null) || (description == 0))
				return "-";

			return description.Value.ToAmountWithPowerPrefixString(2);
		}

		/// <summary>
		/// Null or zero gives "-". Otherwise the decimal seconds are cast to double for
		/// TimeSpan.FromSeconds; for example, 3725 becomes 1 hour, 2 minutes and 5 seconds before
		/// being rendered as days, hours, minutes and seconds.
		/// </summary>
		private string CalculateAverageTradeDuration()
		{
			decimal? averageTradeDurationInSeconds = Statistic?.AverageTradeDurationInSeconds.All;
			if ((averageTradeDurationInSeconds == null) || (averageTradeDurationInSeconds == 0))
				return "-";

			return TimeSpan.FromSeconds((double) averageTradeDurationInSeconds.Value).ToDaysHoursMinutesSecondsString();
		}

		/// <summary>
		/// Refreshes only the three fields that read TradeStatisticPeriod. The label visibility is
		/// refreshed before the value visibility, which reads it.
		/// </summary>
		private void OnStatisticPeriodChanged()
		{
			_statisticPeriodLabelField.Refresh();
			_maxBalanceDrawdownLabelVisibleField.Refresh();
			_maxBalanceDrawdownValueVisibleField.Refresh();
		}

		/// <summary>
		/// Refreshes every field derived from Statistic. MaxBalanceDrawdown comes before the
		/// value-visibility flag that reads it. The period label and the label visibility are left
		/// alone because they do not depend on Statistic.
		/// </summary>
		private void RefreshStatisticFields()
		{
			_netProfitField.Refresh();
			_netProfitFormattedField.Refresh();
			_profitFactorField.Refresh();
			_commissionField.Refresh();
			_maxBalanceDrawdownField.Refresh();
			_maxBalanceDrawdownValueVisibleField.Refresh();
			_totalTradesField.Refresh();
			_winningTradesField.Refresh();
			_largestWinningTradeField.Refresh();
			_largestWinningTradeFormattedField.Refresh();
			_losingTradesField.Refresh();
			_largestLosingTradeField.Refresh();
			_largestLosingTradeFormattedField.Refresh();
			_averageTradeField.Refresh();
			_averageTradeFormattedField.Refresh();
			_sharpeRatioField.Refresh();
			_sortinoRatioField.Refresh();
			_totalPipsWonField.Refresh();
			_averagePipsWonPerTradeField.Refresh();
			_averageTradeDurationField.Refresh();
			_usdVolumeTradedField.Refresh();
		}

		public void Dispose()
		{
			_depositCurrencyField.Dispose();
			_statisticPeriodField.Dispose();
			_statisticField.Dispose();
		}
	}
}
