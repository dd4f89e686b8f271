/*
 * Wires the lifetime of the current GSL distance source, whose base runs on the UI thread kind.
 * The constructor stores its five services and subscribes to the per-second clock and to the
 * schedule repository's readiness changes. It then requests the schedule if needed. Dispose drops
 * both subscriptions before calling the base.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.GSL;
    using Common.Domain.Time;
    using Core.Framework.Extension.Threading;
    using Mobile.Domain.Symbols;

    public partial class CurrentGslDistanceValueSource
    {
        public CurrentGslDistanceValueSource(IObsoleteTimeService timeService,
            IGslScheduleService gslScheduleService,
            ISymbol symbolModel,
            IGslScheduleRepository gslScheduleRepository,
            IActiveStateClockService activeStateClockService)
            : base(ThreadKind.UI)
        {
            _timeService = timeService;
            _gslScheduleService = gslScheduleService;
            _symbolModel = symbolModel;
            _gslScheduleRepository = gslScheduleRepository;
            _activeStateClockService = activeStateClockService;

            // The multiplier follows the server clock, so the value is recalculated every second.
            _activeStateClockService.SecondPassed += ActiveStateClockServiceOnSecondPassed;
            _gslScheduleRepository.IsReadyChanged += GslScheduleRepositoryOnIsReadyChanged;
            // Called after both subscriptions exist, so a readiness change caused by this request
            // reaches the handler.
            RequestScheduleIfNeeded();
        }

        public override void Dispose()
        {
            // Both handlers are removed so the clock and repository no longer call into a disposed
            // source.
            _activeStateClockService.SecondPassed -= ActiveStateClockServiceOnSecondPassed;
            _gslScheduleRepository.IsReadyChanged -= GslScheduleRepositoryOnIsReadyChanged;
            base.Dispose();
        }
    }
}
