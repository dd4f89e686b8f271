/*
 * Full trading symbol. It combines its configuration (swaps, commissions, distance limits, size
 * constraints, trading sessions, base and quote assets, class and category) with the live quotes
 * it inherits from ISymbolQuotes. The symbol is disposable and reports its readiness and last
 * update time. Update refreshes it from another ISymbol, and dedicated events report quote
 * direction changes and guaranteed stop loss setting changes.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Equality;
using Common.Domain.Sorting;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Symbols
{
    public interface ISymbol : IReadyStatusProvider, IDisposable, IDomainObjectWithId, IId, ISortable, INotifyUpdated, INotifyUpdatedEvent, ISymbolQuotes, IHasUtcLastUpdateTime
    {
        SymbolPersistenceId PersistenceId { get; }

        /// <summary>
        /// Both rollover days are nullable, so a symbol may have no such day.
        /// </summary>
        DayOfWeek? Swap3DaysRollover { get; }
        DayOfWeek? RolloverCommission3Days { get; }

        decimal SwapShort { get; }
        
        decimal SwapLong { get; }

        IVolumeConstraints VolumeConstraints { get; }

        decimal BaseCommission { get; }
        CommissionType CommissionType { get; }
        decimal MinCommission { get; }
        string MinCommissionAssetName { get; }
        MinCommissionType MinCommissionType { get; }
        decimal AdministrativeCharge { get; }

        GracePeriod GracePeriod { get; }

        /// <summary>
        /// Nullable, so a symbol may have no leverage id; IDynamicLeverageRepository looks leverage
        /// up from the symbol itself.
        /// </summary>
        long? LeverageId { get; }

        bool IsTradingEnabled { get; }

        TradingMode TradingMode { get; }

        SymbolDistanceType DistanceType { get; }

        decimal MinTakeProfitDistance { get; }
        decimal MinStopLossDistance { get; }

        decimal MinGuaranteedStopLossDistance { get; }

        decimal GuaranteedCharge { get; }

        long GuaranteedStopLossScheduleId { get; }

        /// <summary>
        /// Separate bounds are kept for stake, lot and unit sizes, and each has its own min, max
        /// and step.
        /// </summary>
        ISizeConstraints StakeConstraints { get; }
        ISizeConstraints LotsConstraints { get; }
        ISizeConstraints UnitsConstraints { get; }

        SwapCalculationType SwapCalculationType { get; }

        /// <summary>
        /// These aliases are the keys used by the alias lookups in ISymbolRepository.
        /// </summary>
        string TradingCentralAlias { get; }
        string AutochartistAlias { get; }
        DigitsInfo DigitsInfo { get; }
        string MeasurementUnits { get; }
        IAssetClass AssetClass { get; }
        ISymbolCategory Category { get; }
        decimal LotSize { get; }

        bool IsEnabled { get; }

        string Description { get; }
        IAsset BaseAsset { get; }
        IAsset QuoteAsset { get; }
        IEnumerable<ISymbolTradingInterval> TradeSessions { get; }
        TimeZoneInfo ScheduleTimeZone { get; }
        bool MarketIsAlwaysOpen { get; }
        
        bool IsInPopularMarkets { get;}
        bool IsShortSellingEnabled { get; }
        string Tags { get; }
        string InternalAlias { get; }
        bool SubscribeForQuotes { get; }
        bool IsGuaranteedStopLossAllowed { get; }
        
        string Name { get; }

        /// <summary>
        /// These events signal changes to single properties, separately from the general update
        /// notifications.
        /// </summary>
        event Action AskDirectionChanged;

        event Action BidDirectionChanged;

        event Action MinGuaranteedStopLossDistanceChanged;

        event Action GuaranteedStopLossScheduleIdChanged;

        event Action IsGuaranteedStopLossAllowedChanged;

        void Update(ISymbol newSymbol);
        /// <summary>
        /// Marks this symbol's quotes as no longer subscribed.
        /// </summary>
        void SetQuotesUnsubscribed();

        bool IsArchived { get; }
    }
}
