/*
 * Builds per-order value sources from a fixed set of injected services. One is a live pip distance
 * from the spot price, and the other is a countdown string to an expiry time that updates every
 * second. The factory keeps no per-order state. Each call passes its arguments and the shared
 * services into a new source. The caller owns that source, and disposing it removes its quote or
 * clock subscriptions.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;

namespace Common.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Exported as PerDependency rather than as Single. It builds order distance and expiry
    /// sources from shared services, and every call creates a new source.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IOrderValuesFactory))]
    public class OrderValuesFactory : IOrderValuesFactory
    {
        /// <summary>
        /// These services are handed unchanged to every source the factory creates, and the factory
        /// itself uses none of them.
        /// </summary>
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly IDevFailService _devFailService;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IShiftedQuoteValueSourceFactory _shiftedQuoteValueSourceFactory;
        private readonly ITimeDistanceCalculator _timeDistanceCalculator;
        private readonly IUserTimeService _userTimeService;

        public OrderValuesFactory(
            IPipsCalculationService pipsCalculationService,
            IUserTimeService userTimeService,
            ITimeDistanceCalculator timeDistanceCalculator,
            IShiftedQuoteValueSourceFactory shiftedQuoteValueSourceFactory,
            IActiveStateClockService activeStateClockService,
            IDevFailService devFailService
        )
        {
            _pipsCalculationService = pipsCalculationService;
            _userTimeService = userTimeService;
            _timeDistanceCalculator = timeDistanceCalculator;
            _shiftedQuoteValueSourceFactory = shiftedQuoteValueSourceFactory;
            _activeStateClockService = activeStateClockService;
            _devFailService = devFailService;
        }

        /// <summary>
        /// stopTriggerMethod decides which side of the spot price is read. Opposite and
        /// DoubleOpposite invert the order's side, while any other value, including null, keeps
        /// the order's own side.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateCurrentDistanceValue(
            ITradingAccountInfo trader,
            ISymbol symbol,
            TradeSide orderTradeSide,
            decimal price,
            OrderTriggerMethod? stopTriggerMethod
        )
        {
            // The trader is passed on only to create the ask and bid quote sources inside the
            // distance source.
            return new CurrentDistanceValueSource(
                trader,
                symbol,
                orderTradeSide,
                price,
                _pipsCalculationService,
                _shiftedQuoteValueSourceFactory,
                stopTriggerMethod,
                _devFailService
            );
        }

        /// <summary>
        /// expirationDateTime is compared directly with IUserTimeService.UserNow, without any
        /// conversion between the two.
        /// </summary>
        public IValueSourcePerDependency<string> CreateDurationValue(System.DateTime expirationDateTime)
        {
            // The returned string updates every second. It shows NA once expirationDateTime is in
            // the user's past, or while the user's time is unknown.
            return new DurationValueSource(
                expirationDateTime,
                _userTimeService,
                _timeDistanceCalculator,
                _activeStateClockService
            );
        }
    }
}
