/*
 * Reads one push payload's string dictionary and exposes its fields as values for the push
 * creators. Most fields are returned as sent. Account kind, trade side, quote side and deposit
 * type become localized words. Times are parsed from a fixed UTC format and shown in the user's
 * time. Numbers and booleans are parsed on each access, so a malformed value fails only when its
 * property is read. The Is...Received properties check that optional fields are present and
 * non-empty before the matching value is read.
 */
using System;
using System.Globalization;
using Common.Domain.Trade;
using Common.Domain.Time;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    /// <summary>
    /// PerDependency gives each push payload its own parser over its own
    /// data.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPushParser))]
    public class PushParser : IPushParser
    {
        /// <summary>
        /// These are the payload keys the parser reads. The private values next to some of them are
        /// the exact strings that select one of two localized words.
        /// </summary>
        public const string IsLiveAccountKey = "live";
        public const string TraderLoginKey = "traderLogin";

        public const string TradeSideKey = "tradeSide";
        /// <summary>
        /// The comparison is exact and case-sensitive. Any other value, even 'buy' in lower case,
        /// reads as sell.
        /// </summary>
        private const string BuyTradeSideValue = "BUY";

        public const string SymbolNameKey = "symbolName";

        public const string IsPartialCloseKey = "partialClose";

        public const string ExecutedVolumeKey = "executedVolume";

        public const string ClosePriceKey = "closePrice";

        public const string FilledQuantityKey = "filledQuantity";

        public const string SymbolMeasurementUnitsKey = "symbolMeasurementUnits";

        public const string EntryPriceKey = "entryPrice";

        public const string LimitPriceKey = "limitPrice";

        public const string StopPriceKey = "stopPrice";

        public const string OrderTypeKey = "orderType";

        public const string CallNameKey = "callName";

        public const string MarginLevelThresholdKey = "marginLevelThreshold";

        public const string ReachedTimeKey = "reachedTime";

        public const string AlertMessageKey = "alertMessage";

        public const string QuoteTypeKey = "quoteType";
        /// <summary>
        /// Anything other than exactly 'ASK' is shown as bid.
        /// </summary>
        private const string AskQuoteTypeValue = "ASK";

        public const string PriceKey = "price";

        public const string AlertTimeKey = "utcAlertTime";

        public const string DepositWithdrawalTypeKey = "depositWithdrawType";
        /// <summary>
        /// Anything other than exactly 'DEPOSIT' counts as a withdrawal, both in the title word and
        /// in the body template.
        /// </summary>
        private const string DepositTypeValue = "DEPOSIT";

        public const string DepositAssetNameKey = "depositCurrency";

        public const string AmountKey = "amount";

        public const string MixpanelMessageKey = "mp_message";

        public const string MixpanelTitleKey = "title";

        public const string CTATitleKey = "ctaTitle";

        public const string MixpanelDeepLinkKey = "deeplink";

        public const string PositionIdKey = "positionId";

        public const string DealIdKey = "dealId";
        private readonly IPushData _pushData;
        private readonly IUserTimeService _timeService;

        public PushParser(IPushData pushData, IUserTimeService timeService)
        {
            _pushData = pushData;
            _timeService = timeService;
        }

        /// <summary>
        /// Strips underscores and lowercases the order type so the case-insensitive enum parse can
        /// match it. For example, 'MARKET_RANGE' becomes 'marketrange' and parses to MarketRange. A
        /// null value stays null.
        /// </summary>
        private string OrderTypeString => Get(OrderTypeKey)?.Replace("_", string.Empty).ToLowerInvariant();
        /// <summary>
        /// Null when the login key is missing or empty. Otherwise int.Parse, which throws on a
        /// non-numeric login.
        /// </summary>
        public int? AccountLogin => HasValue(TraderLoginKey) ? int.Parse(Get(TraderLoginKey)) : (int?) null;

        /// <summary>
        /// bool.Parse accepts 'true' or 'false' in any letter case and throws on any other text.
        /// </summary>
        public string AccountType => GetBoolean(IsLiveAccountKey) ? MobileStrings.Live : MobileStrings.Demo;

        public string TradeSide => Get(TradeSideKey) == BuyTradeSideValue ? MobileStrings.Buy : MobileStrings.Sell;

        public string SymbolName => Get(SymbolNameKey);

        public bool IsPartialClose => GetBoolean(IsPartialCloseKey);

        public string ExecutedVolume => Get(ExecutedVolumeKey);

        public string ClosePrice => Get(ClosePriceKey);

        public string FilledQuantity => Get(FilledQuantityKey);

        public string SymbolMeasurementUnits => Get(SymbolMeasurementUnitsKey);

        public string EntryPrice => Get(EntryPriceKey);

        public string LimitPrice => Get(LimitPriceKey);

        public string StopPrice => Get(StopPriceKey);

        public string CallName => Get(CallNameKey);

        public string MarginLevelThreshold => Get(MarginLevelThresholdKey);

        /// <summary>
        /// The payload must hold 'dd/MM/yyyy HH:mm:ss' in UTC. CalculateLocalTime converts it.
        /// </summary>
        public string ReachedTime => CalculateLocalTime(Get(ReachedTimeKey));

        public bool IsAlertMessageReceived => HasValue(AlertMessageKey);

        public string AlertMessage => Get(AlertMessageKey);

        public string QuoteType => Get(QuoteTypeKey) == AskQuoteTypeValue ? MobileStrings.Ask : MobileStrings.Bid;

        public string Price => Get(PriceKey);

        public string AlertTime => CalculateLocalTime(Get(AlertTimeKey));

        public string DepositWithdrawalType =>
            IsDepositType ? MobileStrings.DepositAsNoun : MobileStrings.WithdrawalAsNoun;

        public string DepositAssetName => Get(DepositAssetNameKey);

        public string Amount => Get(AmountKey);

        public bool IsDepositType => Get(DepositWithdrawalTypeKey) == DepositTypeValue;

        public string MixpanelMessage => Get(MixpanelMessageKey);

        public bool IsMixpanelTitleReceived => HasValue(MixpanelTitleKey);

        /// <summary>
        /// Uses the same parse as OrderType but never throws, so callers test this first.
        /// </summary>
        public bool IsOrderTypeReceived => Enum.TryParse(OrderTypeString, true, out OrderType _);

        /// <summary>
        /// Throws InvalidOperationException when the value is null or not an OrderType name.
        /// </summary>
        public OrderType OrderType =>
            Enum.TryParse(OrderTypeString, true, out OrderType orderType)
                ? orderType
                : throw new InvalidOperationException();

        public string MixpanelTitle => Get(MixpanelTitleKey);

        public bool IsCTATitleReceived => HasValue(CTATitleKey);

        public string CTATitle => Get(CTATitleKey);

        public bool IsMixpanelRelativeLinkReceived => HasValue(MixpanelDeepLinkKey);

        public string MixpanelRelativeLink => Get(MixpanelDeepLinkKey);

        /// <summary>
        /// Parsed again on every read. long.Parse throws on a null or non-numeric value.
        /// </summary>
        public long PositionId => GetLong(PositionIdKey);

        public long DealId => GetLong(DealIdKey);

        /// <summary>
        /// True only when the key exists and its value is neither null nor empty. Optional fields
        /// are guarded with this before Get.
        /// </summary>
        private bool HasValue(string key)
        {
            return _pushData.Data.ContainsKey(key) && !string.IsNullOrEmpty(_pushData.Data[key]);
        }

        /// <summary>
        /// Parses the text exactly with invariant culture and converts it through the user time
        /// service. The result is formatted day.month.year hour:minute, so slashes become dots and
        /// seconds are dropped. Any other input format makes ParseExact throw FormatException.
        /// </summary>
        private string CalculateLocalTime(string utcTime)
        {
            DateTime utcDateTime = DateTime.ParseExact(utcTime, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime localDateTime = _timeService.UtcToUserTime(utcDateTime);
            return localDateTime.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// A plain indexer read with no presence check. Fields that may be absent are tested with
        /// HasValue first.
        /// </summary>
        private string Get(string key)
        {
            return _pushData.Data[key];
        }

        private bool GetBoolean(string key)
        {
            return bool.Parse(Get(key));
        }

        private long GetLong(string key)
        {
            return long.Parse(Get(key));
        }
    }
}
