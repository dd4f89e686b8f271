/*
 * Computes the current guaranteed stop-loss distance for one symbol: the symbol's minimum distance
 * times a multiplier read from its schedule at the current server time in UTC. The schedule is
 * fetched from the repository once the repository is ready, then cached in a field. Until then the
 * value is null. The handlers only mark the value stale with Invalidate, and CalculateValue
 * recomputes it from the cached schedule.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.Promises;
    using Common.Domain.Symbols;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Threading;
    using Mobile.Domain.Symbols;
    using global::System;
    using Common.Domain.Symbols.GSL;
    using Common.Domain.Time;
    using Common.Domain.ValueSources;

    [Export(InstanceKind.PerDependency, typeof(ICurrentGslDistanceValueSource))]
    public partial class CurrentGslDistanceValueSource : ValueSourcePerDependency<decimal?>, ICurrentGslDistanceValueSource
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly IGslScheduleRepository _gslScheduleRepository;
        private readonly IGslScheduleService _gslScheduleService;
        private readonly ISymbol _symbolModel;
        private readonly IObsoleteTimeService _timeService;
        /// <summary>
        /// Stays null until OnScheduleReceived stores a result, and CalculateValue returns null
        /// while it is null.
        /// </summary>
        private GSLSchedule _gslSchedule;

        /// <summary>
        /// Invalidating each second lets the multiplier follow the clock even when the schedule
        /// itself has not changed.
        /// </summary>
        private void ActiveStateClockServiceOnSecondPassed()
        {
            Invalidate();
        }

        private void GslScheduleRepositoryOnIsReadyChanged()
        {
            RequestScheduleIfNeeded();

            // Going not-ready requests nothing, yet the value must fall to null, so it is
            // invalidated here; becoming ready invalidates later, once the fetch succeeds.
            if (!_gslScheduleRepository.IsReady)
            {
                Invalidate();
            }
        }

        private void RequestScheduleIfNeeded()
        {
            if (!_gslScheduleRepository.IsReady)
                return;

            // Only success is handled, so after a failure _gslSchedule keeps whatever it held
            // before.
            _gslScheduleRepository.GetScheduleById(_symbolModel.GuaranteedStopLossScheduleId)
                .OnSuccess(OnScheduleReceived);
        }

        private void OnScheduleReceived(GetScheduleResult scheduleResult)
        {
            _gslSchedule = scheduleResult.Result;
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            if (!_gslScheduleRepository.IsReady || _gslSchedule == null)
            {
                return null;
            }

            var multiplier = _gslScheduleService.GetMultiplier(_gslSchedule,
                _timeService.GetServerNowInTimeZone(TimeZoneInfo.Utc));

            // Example: a minimum distance of 20 with a multiplier of 1.5 gives 30.
            return _symbolModel.MinGuaranteedStopLossDistance * multiplier;
        }
    }
}
