/*
 * Builds the GSL distance value-source chains for a symbol from a fixed set of services injected
 * once. Each formatted creator calls CreateCurrentGslDistanceValueSource itself, so every
 * formatter it returns holds a private distance source and disposes it along with itself. Two
 * formatters made for the same symbol therefore share neither a distance source nor its cached
 * schedule.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    using Common.Domain.Symbols;
    using Common.Domain.ValueSources;
    using Core.Container.Attributes;
    using Mobile.Domain.Symbols;
    using Common.Domain.Symbols.GSL;
    using Common.Domain.Time;

    /// <summary>
    /// Single instance that holds only shared services; every call builds new value sources tied to the
    /// given symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IGslDistanceValueSourcesFactory))]
    public class GslDistanceValueSourcesFactory : IGslDistanceValueSourcesFactory
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly IGslScheduleRepository _gslScheduleRepository;
        private readonly IGslScheduleService _gslScheduleService;
        private readonly IPointsToPipsConverter _pointsToPipsConverter;
        private readonly IObsoleteTimeService _timeService;

        /// <summary>
        /// Services are stored as given and handed unchanged to every source built here.
        /// </summary>
        public GslDistanceValueSourcesFactory(IObsoleteTimeService timeService, IGslScheduleService gslScheduleService,
            IGslScheduleRepository gslScheduleRepository, IActiveStateClockService activeStateClockService,
            IPointsToPipsConverter pointsToPipsConverter)
        {
            _timeService = timeService;
            _gslScheduleService = gslScheduleService;
            _gslScheduleRepository = gslScheduleRepository;
            _activeStateClockService = activeStateClockService;
            _pointsToPipsConverter = pointsToPipsConverter;
        }

        public IValueSourcePerDependency<string> CreateFormattedGslDistanceInPips(ISymbol symbolModel)
        {
            // The pips formatter also takes the symbol itself, since it reads the symbol's digits
            // info for the conversion.
            return new FormattedGslDistanceInPipsValueSource(symbolModel,
                CreateCurrentGslDistanceValueSource(symbolModel), _pointsToPipsConverter);
        }

        public IValueSourcePerDependency<string> CreateFormattedGslDistanceInPercents(ISymbol symbolModel)
        {
            // The percent formatter needs only the distance source, not the symbol.
            return new FormattedGslDistanceInPercentsValueSource(CreateCurrentGslDistanceValueSource(symbolModel));
        }

        /// <summary>
        /// Public so callers can take the raw nullable distance; whoever receives the returned
        /// source owns it and should dispose it.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateCurrentGslDistanceValueSource(ISymbol symbolModel)
        {
            // Argument order follows the CurrentGslDistanceValueSource constructor: time service,
            // schedule service, symbol, repository, then clock.
            return new CurrentGslDistanceValueSource(_timeService, _gslScheduleService, symbolModel,
                _gslScheduleRepository, _activeStateClockService);
        }
    }
}
