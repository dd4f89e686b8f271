/*
 * Keeps a symbol's fixed identity, its replaceable trading terms and its live quotes in one
 * mutable object. The constructor and Update both assign terms through SetTerms, so both paths
 * normalise input the same way. The quote writer drives the quote side in separate calls: it
 * updates bid or ask, then recalculates the spread, updates readiness and raises the quotes event.
 * Spread and readiness only reflect what was written before they are called. Listeners can
 * subscribe either through the C# events or through the IEvent listener lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Listeners;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A tradable symbol: its trading terms, schedule and live quotes. The quote feed writes the
    /// quotes through IWritableSymbol; the symbol is ready once both bid and ask have arrived.
    /// </summary>
    public class Symbol : ReadyStatusProviderBase, IWritableSymbol
    {
        /// <summary>
        /// 7 × 24 × 60 × 60 = 604800; MarketIsAlwaysOpen compares session start and end seconds
        /// against it.
        /// </summary>
        private const int SecondsInAWeek = 7 * 24 * 60 * 60;

        private readonly Event<IQuotesChangedListener> _quotesChangedEvent = new Event<IQuotesChangedListener>();
        private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();

        public Symbol(long id, string name, IAssetClass assetClass, ISymbolCategory category, IVolumeConstraints volumeConstraints,
            ISizeConstraints stakeConstraints, DigitsInfo digitsInfo, IEnumerable<ISymbolTradingInterval> tradeSessions,
            IAsset baseAsset, IAsset quoteAsset, bool isEnabled, string description, decimal sortingNumber, string measurementUnits,
            SymbolSwap swap, decimal lotSize, decimal baseCommission, CommissionType commissionType, decimal minCommission,
            string minCommissionAssetName, MinCommissionType minCommissionType, bool isInPopularMarkets, bool isShortSellingEnabled,
            string tags, string internalAlias, DateTime utcLastUpdateTime, bool subscribeForQuotes, decimal administrativeCharge,
            GracePeriod gracePeriod, TimeZoneInfo scheduleTimeZone, long? leverageId, TradingMode tradingMode,
            bool isGuaranteedStopLossAllowed, decimal minTakeProfitDistance, decimal minStopLossDistance,
            decimal minGuaranteedStopLossDistance, decimal guaranteedCharge, SymbolDistanceType distanceType,
            long guaranteedStopLossScheduleId, SwapCalculationType swapCalculationType, int? unifiedId, string tradingCentralAlias,
            string autochartistAlias, bool isArchived)
        {
            Id = id;
            Name = name;
            DigitsInfo = digitsInfo;
            // Identity values are set only here; Update never changes Id, Name, PersistenceId,
            // DigitsInfo or IsArchived.
            PersistenceId = new SymbolPersistenceId(name, unifiedId);
            IsArchived = isArchived;
            SetTerms(assetClass, category, volumeConstraints, stakeConstraints, tradeSessions, baseAsset, quoteAsset, isEnabled,
                description, sortingNumber, measurementUnits, swap, lotSize, baseCommission, commissionType, minCommission,
                minCommissionAssetName, minCommissionType, isInPopularMarkets, isShortSellingEnabled, tags, internalAlias,
                utcLastUpdateTime, subscribeForQuotes, administrativeCharge, gracePeriod, scheduleTimeZone, leverageId, tradingMode,
                isGuaranteedStopLossAllowed, minTakeProfitDistance, minStopLossDistance, minGuaranteedStopLossDistance,
                guaranteedCharge, distanceType, guaranteedStopLossScheduleId, swapCalculationType, tradingCentralAlias,
                autochartistAlias);
        }

        #region Identity and terms

        public long Id { get; }
        public string Name { get; }
        public SymbolPersistenceId PersistenceId { get; }
        public DigitsInfo DigitsInfo { get; }
        public bool IsArchived { get; }

        public IAssetClass AssetClass { get; private set; }
        public ISymbolCategory Category { get; private set; }
        public IVolumeConstraints VolumeConstraints { get; private set; }
        public ISizeConstraints StakeConstraints { get; private set; }
        /// <summary>
        /// Derived from VolumeConstraints in SetTerms; both are null when the volume constraints
        /// are null.
        /// </summary>
        public ISizeConstraints LotsConstraints { get; private set; }
        public ISizeConstraints UnitsConstraints { get; private set; }
        /// <summary>
        /// Never null: SetTerms stores an array built from the given sessions, or an empty array
        /// when none are given.
        /// </summary>
        public IEnumerable<ISymbolTradingInterval> TradeSessions { get; private set; }
        public IAsset BaseAsset { get; private set; }
        public IAsset QuoteAsset { get; private set; }
        public bool IsEnabled { get; private set; }
        public string Description { get; private set; }
        public decimal SortingNumber { get; private set; }
        public string SortingName => Name;
        public string MeasurementUnits { get; private set; }
        /// <summary>
        /// Zero when the swap passed in was null.
        /// </summary>
        public decimal SwapLong { get; private set; }
        public decimal SwapShort { get; private set; }
        public DayOfWeek? Swap3DaysRollover { get; private set; }
        public DayOfWeek? RolloverCommission3Days { get; private set; }
        public decimal LotSize { get; private set; }
        public decimal BaseCommission { get; private set; }
        public CommissionType CommissionType { get; private set; }
        public decimal MinCommission { get; private set; }
        public string MinCommissionAssetName { get; private set; }
        public MinCommissionType MinCommissionType { get; private set; }
        public bool IsInPopularMarkets { get; private set; }
        public bool IsShortSellingEnabled { get; private set; }
        public string Tags { get; private set; }
        public string InternalAlias { get; private set; }
        public DateTime UtcLastUpdateTime { get; private set; }
        public bool SubscribeForQuotes { get; private set; }
        public decimal AdministrativeCharge { get; private set; }
        public GracePeriod GracePeriod { get; private set; }
        public TimeZoneInfo ScheduleTimeZone { get; private set; }
        public long? LeverageId { get; private set; }
        public TradingMode TradingMode { get; private set; }
        public bool IsGuaranteedStopLossAllowed { get; private set; }
        public decimal MinTakeProfitDistance { get; private set; }
        public decimal MinStopLossDistance { get; private set; }
        public decimal MinGuaranteedStopLossDistance { get; private set; }
        public decimal GuaranteedCharge { get; private set; }
        public SymbolDistanceType DistanceType { get; private set; }
        public long GuaranteedStopLossScheduleId { get; private set; }
        public SwapCalculationType SwapCalculationType { get; private set; }
        public string TradingCentralAlias { get; private set; }
        public string AutochartistAlias { get; private set; }

        /// <summary>
        /// Full access only; close-only and disabled modes do not allow new trades.
        /// </summary>
        public bool IsTradingEnabled => TradingMode == TradingMode.FullAccess;

        /// <summary>
        /// True when one session spans the whole week.
        /// </summary>
        public bool MarketIsAlwaysOpen =>
            TradeSessions.Any(session => session.StartSecond <= 0 && session.EndSecond >= SecondsInAWeek);

        #endregion

        #region Quotes

        /// <summary>
        /// Null until the first quote of that side arrives; the last value is kept after
        /// SetQuotesUnsubscribed.
        /// </summary>
        public Quote? Bid { get; private set; }
        public Quote? Ask { get; private set; }
        /// <summary>
        /// Open stays a plain decimal, while High and Low are wrapped in Quote with this symbol's
        /// DigitsInfo, like bid and ask.
        /// </summary>
        public decimal? Open { get; private set; }
        public Quote? High { get; private set; }
        public Quote? Low { get; private set; }
        public decimal? Spread { get; private set; }
        /// <summary>
        /// Both directions start at Same, so a first quote arriving with Same raises no direction
        /// event.
        /// </summary>
        public TrendDirection AskDirection { get; private set; } = TrendDirection.Same;
        public TrendDirection BidDirection { get; private set; } = TrendDirection.Same;
        /// <summary>
        /// Readiness reads these flags, not whether Bid and Ask hold values; SetQuotesUnsubscribed
        /// clears them.
        /// </summary>
        public bool IsBidReceived { get; private set; }
        public bool IsAskReceived { get; private set; }

        public IEvent<IQuotesChangedListener> QuotesChangedEvent => _quotesChangedEvent;

        /// <summary>
        /// Handlers get the flags reduced to a QuoteType, while IEvent listeners get the symbol and
        /// the full flags.
        /// </summary>
        public event Action<QuoteType> QuotesChanged;

        #endregion

        #region Events

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        /// <summary>
        /// Raised at the end of every Update, after any of the three guaranteed stop loss change
        /// events.
        /// </summary>
        public event Action Updated;
        public event Action AskDirectionChanged;
        public event Action BidDirectionChanged;
        /// <summary>
        /// These three are raised by Update only when their own value differs from the one before.
        /// </summary>
        public event Action MinGuaranteedStopLossDistanceChanged;
        public event Action GuaranteedStopLossScheduleIdChanged;
        public event Action IsGuaranteedStopLossAllowedChanged;

        #endregion

        #region IWritableSymbol

        /// <summary>
        /// Stores the value and marks the side received, but leaves spread, readiness and
        /// notification to the writer's later calls. The direction event fires only on a change:
        /// Same then Up raises it once, and a second Up raises nothing.
        /// </summary>
        public void UpdateAsk(Quote newValue, TrendDirection trendDirection)
        {
            Ask = newValue;
            IsAskReceived = true;
            if (AskDirection != trendDirection)
            {
                AskDirection = trendDirection;
                AskDirectionChanged.Raise();
            }
        }

        /// <summary>
        /// Mirrors UpdateAsk for the bid side, with its own direction event.
        /// </summary>
        public void UpdateBid(Quote newValue, TrendDirection trendDirection)
        {
            Bid = newValue;
            IsBidReceived = true;
            if (BidDirection != trendDirection)
            {
                BidDirection = trendDirection;
                BidDirectionChanged.Raise();
            }
        }

        /// <summary>
        /// Overwrites without raising any event or touching readiness.
        /// </summary>
        public void UpdateOpen(decimal newValue)
        {
            Open = newValue;
        }

        public void UpdateHigh(decimal newValue)
        {
            High = new Quote(DigitsInfo, newValue);
        }

        public void UpdateLow(decimal newValue)
        {
            Low = new Quote(DigitsInfo, newValue);
        }

        /// <summary>
        /// The spread in pips: ask minus bid, e.g. 1.10012 and 1.10000 with pip size 0.0001 give
        /// 1.2.
        /// </summary>
        public void RecalculateSpread()
        {
            // Uses whatever quotes are stored, including values kept after SetQuotesUnsubscribed;
            // null while either side has never arrived.
            Spread = Bid.HasValue && Ask.HasValue
                ? (Ask.Value - Bid.Value).ToPips()
                : (decimal?)null;
        }

        public void UpdateIsReady()
        {
            // Both sides are needed: a symbol with only a bid is not ready.
            IsReady = IsBidReceived && IsAskReceived;
        }

        public void RaiseQuotesChangedEvent(IQuoteChangedFlags quoteChangedFlags)
        {
            // The plain event is raised first, then each listener in the list is called with this
            // symbol.
            QuotesChanged?.Invoke(quoteChangedFlags.ToQuoteType());
            _quotesChangedEvent.ForEachListener(listener => listener.OnQuotesChanged(this, quoteChangedFlags));
        }

        #endregion

        /// <summary>
        /// The quotes stay as last received but no longer count as received, so the symbol is not
        /// ready until new ones arrive.
        /// </summary>
        public void SetQuotesUnsubscribed()
        {
            IsBidReceived = false;
            IsAskReceived = false;
            // Readiness is recomputed here because the received flags changed outside the writer's
            // usual sequence.
            UpdateIsReady();
        }

        /// <summary>
        /// Takes over the terms of a newer copy of this symbol; quotes are kept.
        /// </summary>
        public void Update(ISymbol newSymbol)
        {
            // Old values are captured before SetTerms overwrites them, so the change checks below
            // can compare.
            var oldMinGuaranteedStopLossDistance = MinGuaranteedStopLossDistance;
            var oldGuaranteedStopLossScheduleId = GuaranteedStopLossScheduleId;
            var oldIsGuaranteedStopLossAllowed = IsGuaranteedStopLossAllowed;

            // The swap fields are packed back into a SymbolSwap because SetTerms takes them in
            // that form.
            SetTerms(newSymbol.AssetClass, newSymbol.Category, newSymbol.VolumeConstraints, newSymbol.StakeConstraints,
                newSymbol.TradeSessions, newSymbol.BaseAsset, newSymbol.QuoteAsset, newSymbol.IsEnabled, newSymbol.Description,
                newSymbol.SortingNumber, newSymbol.MeasurementUnits,
                new SymbolSwap(newSymbol.SwapLong, newSymbol.SwapShort, newSymbol.Swap3DaysRollover, newSymbol.RolloverCommission3Days),
                newSymbol.LotSize, newSymbol.BaseCommission, newSymbol.CommissionType, newSymbol.MinCommission,
                newSymbol.MinCommissionAssetName, newSymbol.MinCommissionType, newSymbol.IsInPopularMarkets,
                newSymbol.IsShortSellingEnabled, newSymbol.Tags, newSymbol.InternalAlias, newSymbol.UtcLastUpdateTime,
                newSymbol.SubscribeForQuotes, newSymbol.AdministrativeCharge, newSymbol.GracePeriod, newSymbol.ScheduleTimeZone,
                newSymbol.LeverageId, newSymbol.TradingMode, newSymbol.IsGuaranteedStopLossAllowed, newSymbol.MinTakeProfitDistance,
                newSymbol.MinStopLossDistance, newSymbol.MinGuaranteedStopLossDistance, newSymbol.GuaranteedCharge,
                newSymbol.DistanceType, newSymbol.GuaranteedStopLossScheduleId, newSymbol.SwapCalculationType,
                newSymbol.TradingCentralAlias, newSymbol.AutochartistAlias);

            // Each change event is tied to its own field: a distance going from 5 to 5 raises
            // nothing, while 5 to 10 raises only MinGuaranteedStopLossDistanceChanged.
            if (oldMinGuaranteedStopLossDistance != MinGuaranteedStopLossDistance)
            {
                MinGuaranteedStopLossDistanceChanged.Raise();
            }

            if (oldGuaranteedStopLossScheduleId != GuaranteedStopLossScheduleId)
            {
                GuaranteedStopLossScheduleIdChanged.Raise();
            }

            if (oldIsGuaranteedStopLossAllowed != IsGuaranteedStopLossAllowed)
            {
                IsGuaranteedStopLossAllowedChanged.Raise();
            }

            // Updated fires on every call, whether or not any term changed.
            Updated.Raise();
            _updatedEvent.ForEachListener(listener => listener.OnUpdated());
        }

        /// <summary>
        /// Only the two listener lists are cleared; handlers attached to the C# events stay
        /// attached.
        /// </summary>
        public void Dispose()
        {
            _quotesChangedEvent.ClearListeners();
            _updatedEvent.ClearListeners();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The single place where terms are assigned, shared by the constructor and Update. It
        /// accepts null volume constraints, sessions and swap and turns them into null constraints,
        /// an empty session array and zero swaps.
        /// </summary>
        private void SetTerms(IAssetClass assetClass, ISymbolCategory category, IVolumeConstraints volumeConstraints,
            ISizeConstraints stakeConstraints, IEnumerable<ISymbolTradingInterval> tradeSessions, IAsset baseAsset, IAsset quoteAsset,
            bool isEnabled, string description, decimal sortingNumber, string measurementUnits, SymbolSwap swap, decimal lotSize,
            decimal baseCommission, CommissionType commissionType, decimal minCommission, string minCommissionAssetName,
            MinCommissionType minCommissionType, bool isInPopularMarkets, bool isShortSellingEnabled, string tags,
            string internalAlias, DateTime utcLastUpdateTime, bool subscribeForQuotes, decimal administrativeCharge,
            GracePeriod gracePeriod, TimeZoneInfo scheduleTimeZone, long? leverageId, TradingMode tradingMode,
            bool isGuaranteedStopLossAllowed, decimal minTakeProfitDistance, decimal minStopLossDistance,
            decimal minGuaranteedStopLossDistance, decimal guaranteedCharge, SymbolDistanceType distanceType,
            long guaranteedStopLossScheduleId, SwapCalculationType swapCalculationType, string tradingCentralAlias,
            string autochartistAlias)
        {
            AssetClass = assetClass;
            Category = category;
            VolumeConstraints = volumeConstraints;
            StakeConstraints = stakeConstraints;
            LotsConstraints = volumeConstraints?.ToLotsConstraints();
            UnitsConstraints = volumeConstraints?.ToUnitsConstraints();
            TradeSessions = tradeSessions?.ToArray() ?? new ISymbolTradingInterval[0];
            BaseAsset = baseAsset;
            QuoteAsset = quoteAsset;
            IsEnabled = isEnabled;
            Description = description;
            SortingNumber = sortingNumber;
            MeasurementUnits = measurementUnits;
            // A null swap gives zero long and short swaps and no rollover days.
            SwapLong = swap?.Long ?? 0;
            SwapShort = swap?.Short ?? 0;
            Swap3DaysRollover = swap?.ThreeDaysRollover;
            RolloverCommission3Days = swap?.RolloverCommission3Days;
            LotSize = lotSize;
            BaseCommission = baseCommission;
            CommissionType = commissionType;
            MinCommission = minCommission;
            MinCommissionAssetName = minCommissionAssetName;
            MinCommissionType = minCommissionType;
            IsInPopularMarkets = isInPopularMarkets;
            IsShortSellingEnabled = isShortSellingEnabled;
            Tags = tags;
            InternalAlias = internalAlias;
            UtcLastUpdateTime = utcLastUpdateTime;
            SubscribeForQuotes = subscribeForQuotes;
            AdministrativeCharge = administrativeCharge;
            GracePeriod = gracePeriod;
            ScheduleTimeZone = scheduleTimeZone;
            LeverageId = leverageId;
            TradingMode = tradingMode;
            IsGuaranteedStopLossAllowed = isGuaranteedStopLossAllowed;
            MinTakeProfitDistance = minTakeProfitDistance;
            MinStopLossDistance = minStopLossDistance;
            MinGuaranteedStopLossDistance = minGuaranteedStopLossDistance;
            GuaranteedCharge = guaranteedCharge;
            DistanceType = distanceType;
            GuaranteedStopLossScheduleId = guaranteedStopLossScheduleId;
            SwapCalculationType = swapCalculationType;
            TradingCentralAlias = tradingCentralAlias;
            AutochartistAlias = autochartistAlias;
        }
    }
}
