/*
 * Turns a raw statistic row into display strings. The name and tooltip pass through unchanged,
 * while each of the three nullable values is formatted on every read according to the row's type,
 * with null and zero both collapsing to a dash. Money cases that need a fixed precision go through
 * the shared money formatter, using the deposit asset's digit count where required. The factory is
 * a single shared instance that hands the same formatter and digits source to every row view model
 * it creates.
 */
using System;
using Common.Domain.TradeStatistics;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using System.Text;
using Core.Container.Attributes;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public sealed class ServerTradeStatisticItemViewModel : NotificationObject, IServerTradeStatisticItemViewModel
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IServerTradeStatisticItem _tradeStatisticItem;

        public ServerTradeStatisticItemViewModel(IServerTradeStatisticItem tradeStatisticItem, IMoneyFormatter moneyFormatter,
                                                 IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _tradeStatisticItem = tradeStatisticItem;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        public string Name => _tradeStatisticItem.Name;
        public string ToolTip => _tradeStatisticItem.ToolTip;

        /// <summary>
        /// Formatted on each read rather than stored, so there is no cached string to reset when
        /// the digits source changes.
        /// </summary>
        public string All => GetReplacedNullFormattedValue(_tradeStatisticItem.All);
        public string Long => GetReplacedNullFormattedValue(_tradeStatisticItem.Long);
        public string Short => GetReplacedNullFormattedValue(_tradeStatisticItem.Short);

        private string GetReplacedNullFormattedValue(decimal? value)
        {
            const string replacement = "-";
            // Zero is treated like a missing value, so a real zero statistic is displayed as "-"
            // just like null.
            if (value == null || value == 0)
                return replacement;

            var formattedValue = replacement;

            switch (_tradeStatisticItem.Type)
            {
                case TradeStatisticItemType.Money:
                    formattedValue = string.Format("{0:n}", value);
                    break;
                case TradeStatisticItemType.Integer:
                    formattedValue = string.Format("{0:n0}", value);
                    break;
                case TradeStatisticItemType.Percent:
                    // The percent format multiplies by 100, so 0.1234 becomes "12.34%".
                    formattedValue = string.Format("{0:0.00%}", value);
                    break;
                case TradeStatisticItemType.TotalTime:
                    // The number is turned into a TimeSpan through the Seconds extension, then
                    // rendered as an optional day count plus h:mm:ss.
                    formattedValue = ConvertTimespanToString(((double)value.Value).Seconds());
                    break;
                case TradeStatisticItemType.MoneyWithUsdSignAsPrefix:
                    formattedValue = string.Format("$ {0:n}", value);
                    break;
                case TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset:
                    formattedValue = _moneyFormatter.FormatWithPrecision(value.Value, _depositAssetDigitsEagerValueSource.Value);
                    break;
                case TradeStatisticItemType.MoneyWithPrecision8:
                    formattedValue = _moneyFormatter.FormatWithPrecisionTrimTrailingZeroes(value.Value, 8);
                    break;
                default:
                    // Any type not listed above throws, so adding a new TradeStatisticItemType
                    // needs a matching case here.
                    throw new ArgumentOutOfRangeException();
            }
            return formattedValue;
        }

        private static string ConvertTimespanToString(TimeSpan timeSpan)
        {
            var converted = new StringBuilder();
            // The day prefix appears only when at least one whole day is present.
            if (timeSpan.Days > 0)
                converted.AppendFormat(MobileStrings.ServerTradeStatistic_0_days, timeSpan.Days).Append(" ");
            // Hours are not padded but minutes and seconds are, so 90061 seconds (1 day, 1 h, 1
            // min, 1 s) gives the localized day text followed by " 1:01:01"; the Seconds component
            // drops fractions, so 61.9 seconds shows as "0:01:01".
            converted.Append($"{timeSpan.Hours}:{timeSpan.Minutes:00}:{timeSpan.Seconds:00}");
            return converted.ToString();
        }
    }

    [Export(InstanceKind.Single, typeof(IServerTradeStatisticItemViewModelFactory))]
    public sealed class ServerTradeStatisticItemViewModelFactory : IServerTradeStatisticItemViewModelFactory
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        public ServerTradeStatisticItemViewModelFactory(IMoneyFormatter moneyFormatter, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        public IServerTradeStatisticItemViewModel Create(IServerTradeStatisticItem item)
        {
            return new ServerTradeStatisticItemViewModel(item, _moneyFormatter, _depositAssetDigitsEagerValueSource);
        }
    }
}
