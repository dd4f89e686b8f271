/*
 * Builds domain symbols from raw server symbols, using injected translators for volume, stake,
 * swap and distance values. Translate also resolves the trading schedule time zone, orders the
 * schedule intervals and converts the commission according to its type. Optional fields fall back
 * to defaults when they are not set. TranslateArchivedSymbol builds a reduced symbol from only its
 * id, name, description and last update time.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Time;
using Core.Connection.Protobuf.Common.Extensions;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ISymbolTranslator))]
    public class SymbolTranslator : ISymbolTranslator
    {
        /// <summary>
        /// Divisor for percentage commissions. For example, a raw rate of 2500 becomes 0.025.
        /// </summary>
        private const int PercentageMultiplier = 100000;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolTranslator");
        private readonly IDistanceValuesTranslator _distanceValuesTranslator;
        private readonly IStakeConstraintsTranslator _stakeConstraintsTranslator;
        private readonly ISymbolSwapTranslator _symbolSwapTranslator;
        private readonly ITimeZoneService _timeZoneService;
        private readonly IVolumeConstraintsTranslator _volumeConstraintsTranslator;

        public SymbolTranslator(IVolumeConstraintsTranslator volumeConstraintsTranslator,
            ISymbolSwapTranslator symbolSwapTranslator, ITimeZoneService timeZoneService,
            IDistanceValuesTranslator distanceValuesTranslator,
            IStakeConstraintsTranslator stakeConstraintsTranslator)
        {
            _volumeConstraintsTranslator = volumeConstraintsTranslator;
            _symbolSwapTranslator = symbolSwapTranslator;
            _timeZoneService = timeZoneService;
            _distanceValuesTranslator = distanceValuesTranslator;
            _stakeConstraintsTranslator = stakeConstraintsTranslator;
        }

        public ISymbol Translate(ProtoSymbol protoSymbol, IAssetClass assetClass, ISymbolCategory symbolCategory, IAsset baseAsset, IAsset quoteAsset)
        {
            var volumeConstraints = _volumeConstraintsTranslator.Translate(protoSymbol);
            var sizeConstraints = _stakeConstraintsTranslator.Translate(protoSymbol);
            var digitsInfo = new DigitsInfo(protoSymbol.Digits, protoSymbol.PipPosition);
            var symbolSwap = _symbolSwapTranslator.Translate(protoSymbol);
            var lotValue = protoSymbol.LotSize.ToMoneyFromCents();
            var commissionType = protoSymbol.CommissionType.ToCommissionType();
            var tradingCommission = ToDomainByCommissionType(protoSymbol.PreciseTradingCommissionRate, commissionType);
            var lastUpdateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoSymbol.UtcLastUpdateTimestamp);
            // Without a schedule time zone the symbol uses UTC. With one, the lookup may return
            // null.
            var timeZoneInfo = protoSymbol.ShouldSerializeScheduleTimeZone()
                ? _timeZoneService.GetTimeZoneInfoById(protoSymbol.ScheduleTimeZone)
                : TimeZoneInfo.Utc;
            // An unresolved time zone is logged, not thrown. The symbol is still built, with UTC
            // and an empty schedule.
            if (timeZoneInfo == null)
            {
                _logger.Info($"Unable to resolve TimeZone '{protoSymbol.ScheduleTimeZone}' for symbol '{protoSymbol .Name}'");
                _logger.Error("Cannot reveal symbol timezone");
            }
            
            // Intervals are sorted by start second. The checked context makes an out-of-range
            // second count throw OverflowException instead of wrapping to a wrong interval.
            var tradingIntervals = timeZoneInfo != null
                ? protoSymbol.Schedule
                    .OrderBy(interval => interval.StartSecond)
                    .Select(tradeTime => checked(new SymbolTradingInterval((int)tradeTime.StartSecond, (int)tradeTime.EndSecond)))
                    .ToArray()
                : new SymbolTradingInterval[0];

            // Present only when the proto field is set; otherwise null.
            int? symbolUnifiedId = protoSymbol.ShouldSerializeUnifiedSymbolId() ? protoSymbol.UnifiedSymbolId : (int?)null;

            var tradingCentralAlias = protoSymbol.TradingCentralAlias;
            // The AutoChartist alias falls back to the symbol name when the field is not set.
            var autoChartistAlias = protoSymbol.ShouldSerializeAutochartistAlias() ? protoSymbol.AutochartistAlias : protoSymbol.Name;
            // Tags are joined into one comma-separated string. Missing measurement units become an
            // empty string. A leverage id that is not set becomes null.
            var symbol = new Common.Domain.Symbols.Symbol(protoSymbol.Id, protoSymbol.Name, assetClass, symbolCategory, volumeConstraints, sizeConstraints, digitsInfo, tradingIntervals,
                baseAsset, quoteAsset, protoSymbol.Enabled, protoSymbol.Description, (decimal)protoSymbol.SortingNumber,
                protoSymbol.MeasurementUnits ?? string.Empty,
                symbolSwap, lotValue, tradingCommission,
                commissionType, protoSymbol.PreciseMinCommission.ToMoneyFromPrecise(),
                protoSymbol.MinCommissionAsset, protoSymbol.MinCommissionType.ToMinCommissionType(),
                protoSymbol.Favorite, protoSymbol.EnableShortSelling, string.Join(",", protoSymbol.Tags), protoSymbol.InternalAlias,
                lastUpdateTime, protoSymbol.LpEnabled, protoSymbol.RolloverCommission.ToMoneyFromCents(),
                new GracePeriod(protoSymbol.SkipRolloverDays), timeZoneInfo ?? TimeZoneInfo.Utc, 
                protoSymbol.ShouldSerializeLeverageId() ? protoSymbol.LeverageId : (long?)null, 
                protoSymbol.TradingMode.ToDomain(),
                protoSymbol.GuaranteedStopLoss,
                _distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.TpDistance, protoSymbol.DistanceSetIn),
                _distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.SlDistance, protoSymbol.DistanceSetIn), 
                _distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.GslDistance, protoSymbol.DistanceSetIn), 
                _distanceValuesTranslator.ToDomainByDistanceType(protoSymbol.GslCharge, protoSymbol.DistanceSetIn), 
                protoSymbol.DistanceSetIn.ToDomain(),
                protoSymbol.GslScheduleId,
                protoSymbol.SwapCalculationType.ToDomain(),
                symbolUnifiedId,
                tradingCentralAlias,
                autoChartistAlias, 
                false);
            return symbol;
        }

        public ISymbol TranslateArchivedSymbol(ProtoArchivedSymbol protoArchivedSymbol)
        {
            var symbolId = protoArchivedSymbol.SymbolId;
            var symbolName = protoArchivedSymbol.Name;
            var description = protoArchivedSymbol.Description;
            var lastUpdateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoArchivedSymbol.UtcLastUpdateTimestamp);

            var archivedSymbol = ArchivedSymbolFactory.CreateArchivedSymbol(symbolId, symbolName, description, lastUpdateTime);

            return archivedSymbol;
        }

        /// <summary>
        /// The raw commission rate is interpreted by commission type. Per-lot and
        /// per-million-volume rates go through ToMoneyFromPrecise, and percentage rates are divided
        /// by PercentageMultiplier. Any other type throws ArgumentOutOfRangeException, which stops
        /// the whole symbol translation.
        /// </summary>
        private static decimal ToDomainByCommissionType(long protoValue, CommissionType commissionType)
        {
            var decimalValue = (decimal)protoValue;
            switch (commissionType)
            {
                case CommissionType.QuoteCurrencyPerOneLot:
                case CommissionType.UsdPerMillionUsdVolume:
                case CommissionType.UsdPerOneLot:
                    return protoValue.ToMoneyFromPrecise();
                case CommissionType.PercentageOfTradingVolume:
                    return decimalValue / PercentageMultiplier;
                default:
                    throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, null);
            }
        }
    }
}
