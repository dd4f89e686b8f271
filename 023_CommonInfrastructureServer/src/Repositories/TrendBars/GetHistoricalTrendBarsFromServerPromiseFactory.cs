/*
 * Builds one trend-bar promise per call, binding the caller's symbol, time frame, range and
 * cancellation token to dependencies the factory holds. The factory is exported as a single
 * instance, so every promise it creates shares the same communicator, account info, translator and
 * hanging-request tracker.
 */
using System;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Account;
using Common.Domain.TrendBars;
using Common.Infrastructure.Server.Services;
using Common.Infrastructure.Server.Trendbars.Translators;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    [Export(InstanceKind.Single, typeof(IGetHistoricalTrendBarsFromServerPromiseFactory))]
    public class GetHistoricalTrendBarsFromServerPromiseFactory : IGetHistoricalTrendBarsFromServerPromiseFactory
    {
        /// <summary>
        /// Passed to each promise as its ICommunicator; the promise checks its readiness and sends
        /// the request through it.
        /// </summary>
        private readonly IServerCommunicator _communicator;
        private readonly IHangingTrendbarRequestsTrackingService _hangingTrendbarRequestsTrackingService;
        /// <summary>
        /// Each promise reads the login from it only when logging a bar whose close price
        /// overflowed.
        /// </summary>
        private readonly ITradingAccountInfo _trader;
        private readonly IProtoTrendBarTranslator _translator;

        public GetHistoricalTrendBarsFromServerPromiseFactory(IServerCommunicator communicator,
                                                              ITradingAccountInfo trader,
                                                              IProtoTrendBarTranslator translator,
                                                              IHangingTrendbarRequestsTrackingService hangingTrendbarRequestsTrackingService)
        {
            _communicator = communicator;
            _trader = trader;
            _translator = translator;
            _hangingTrendbarRequestsTrackingService = hangingTrendbarRequestsTrackingService;
        }

        /// <summary>
        /// Returns a new promise that has not started; nothing is sent until the caller calls
        /// Begin. The token goes to the promise's base class.
        /// </summary>
        public IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult> Create(ISymbol symbol, TimeFrame timeFrame,
                                                                                            DateTime fromTimestamp, DateTime toTimestamp, CancellationToken cancellationToken)
        {
            return new GetHistoricalTrendBarsFromServerPromise(_trader, symbol, timeFrame, fromTimestamp, toTimestamp,
                                                               _communicator, _translator, _hangingTrendbarRequestsTrackingService, cancellationToken);
        }
    }
}
