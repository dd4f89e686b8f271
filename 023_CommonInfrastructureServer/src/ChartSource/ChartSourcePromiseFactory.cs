/*
 * Builds the promises that chart sources use to fetch ticks, tick bars, range bars, Renko bars and
 * live quotes or live tick bars from the server, handing each promise the translators, server
 * communicator and timers it needs. Range and Renko history promises are wrapped in a retry
 * promise that re-creates the inner request through a factory delegate. Each of those two kinds
 * has its own retry scheduler, created once in the constructor and shared by every request of that
 * kind. The class is exported as a single instance, so those schedulers are shared across all
 * chart sources that use this factory.
 */
using Common.Connection.Translators;
using Common.Domain.ChartFrames;
using Common.Domain.Chart;
using Common.Domain.ChartSource;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.ChartSource.FrequencyLimit;
using Common.Infrastructure.Server.ChartSource.RangeBars;
using Common.Infrastructure.Server.ChartSource.RenkoBars;
using Common.Infrastructure.Server.ChartSource.Ticks;
using Common.Infrastructure.Server.ChartSource.TickBars;
using Common.Infrastructure.Server.Repositories.TrendBars;
using Common.Infrastructure.Server.Symbol.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using System;
using System.Threading;

namespace Common.Infrastructure.Server.ChartSource
{
    [Export(InstanceKind.Single, typeof (IChartSourcePromiseFactory))]
    public class ChartSourcePromiseFactory : IChartSourcePromiseFactory
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IProtoSpotEventToSpotQuoteTranslator _protoSpotEventToSpotQuoteTranslator;
        private readonly IProtoTickBarTranslator _protoTickBarTranslator;
        private readonly IProtoRenkoBidTranslator _protoRenkoBidTranslator;
        private readonly IProtoRangeBarTranslator _protoRangeBarTranslator;
        private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;
        private readonly IFactory<IHistoricalTicksProvider> _historicalTicksProviderFactory;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        /// <summary>
        /// Shared by every range-bar history request built by this factory.
        /// </summary>
        private readonly IGetBarsHistoryPromiseRetryScheduler _getRangeBarsHistoryPromiseRetryScheduler;
        /// <summary>
        /// Shared by every Renko history request built by this factory.
        /// </summary>
        private readonly IGetBarsHistoryPromiseRetryScheduler _getRenkoBarsHistoryPromiseRetryScheduler;


        public ChartSourcePromiseFactory(
            IServerCommunicator serverCommunicator,
            IProtoSpotEventToSpotQuoteTranslator protoSpotEventToSpotQuoteTranslator,
            IProtoTickBarTranslator protoTickBarTranslator,
            IProtoRenkoBidTranslator protoRenkoBidTranslator,
            IProtoRangeBarTranslator protoRangeBarTranslator,
            IRenkoBarAggregatorFactory renkoBarAggregatorFactory,
            IFactory<IHistoricalTicksProvider> historicalTicksProviderFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            IFactory<IGetBarsHistoryPromiseRetryScheduler> getRangeBarsHistoryPromiseRetrySchedulerFactory)
        {
            _serverCommunicator = serverCommunicator;
            _protoSpotEventToSpotQuoteTranslator = protoSpotEventToSpotQuoteTranslator;
            _protoTickBarTranslator = protoTickBarTranslator;
            _protoRenkoBidTranslator = protoRenkoBidTranslator;
            _protoRangeBarTranslator = protoRangeBarTranslator;
            _renkoBarAggregatorFactory = renkoBarAggregatorFactory;
            _historicalTicksProviderFactory = historicalTicksProviderFactory;
            _timerFactory = timerFactory;
            // The same scheduler factory is called twice, so range and Renko requests each get
            // their own scheduler instance.
            _getRangeBarsHistoryPromiseRetryScheduler = getRangeBarsHistoryPromiseRetrySchedulerFactory.Create();
            _getRenkoBarsHistoryPromiseRetryScheduler = getRangeBarsHistoryPromiseRetrySchedulerFactory.Create();
        }

        public IPromise<ChartSourcePromiseResult> GetTicksHistory(ISymbol symbolModel, DateTime endTime, int count, CancellationToken cancellationToken)
        {
            // Ticks come from a historical ticks provider factory rather than the server
            // communicator used by the other history methods.
            return new GetTicksHistoryPromise(symbolModel, endTime, count, _historicalTicksProviderFactory, cancellationToken);
        }

        public IPromise<ChartSourcePromiseResult> GetTickBarsHistory(ISymbol symbolModel, TickFramePeriod tickFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken)
        {
            return new GetTickBarsHistoryPromise(
                symbolModel,
                tickFramePeriod,
                endTime,
                count,
                _serverCommunicator,
                _protoTickBarTranslator,
                cancellationToken);
        }

        /// <summary>
        /// The retry wrapper is returned without Begin being called on it; the delegate calls Begin
        /// on each new inner range-bar promise it creates. The flag alwaysTakeLastBarAsLive is
        /// passed unchanged to every attempt.
        /// </summary>
        public IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<Domain.TrendBars.TrendBar>> GetRangeBarsHistory(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken, bool alwaysTakeLastBarAsLive)
        {
            return new GetHistoryBarsExecutablePromiseWithRetry<Domain.TrendBars.TrendBar>(
                cancellationToken,
                new GetHistoryBarsPromiseFactoryWrapper<Domain.TrendBars.TrendBar>(
                    () =>
                        new GetRangeBarsHistoryPromise(
                            symbolModel,
                            rangeFramePeriod,
                            endTime,
                            count,
                            _serverCommunicator,
                            _protoRangeBarTranslator,
                            cancellationToken,
                            alwaysTakeLastBarAsLive
                        ).Begin()
                ),
                _getRangeBarsHistoryPromiseRetryScheduler
            );
        }

        public IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetRenkoBarsHistory(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod,
            DateTime endTime, int count, CancellationToken cancellationToken)
        {
            // Unlike the range-bar method, Begin is called on the retry wrapper here, so the
            // returned promise has already started.
            return new GetHistoryBarsExecutablePromiseWithRetry<ChartQuote?>(
                cancellationToken,
                new GetHistoryBarsPromiseFactoryWrapper<ChartQuote?>(
                    () => new GetRenkoBarsHistoryPromise(
                        symbolModel,
                        renkoFramePeriod,
                        endTime,
                        count,
                        _serverCommunicator,
                        _protoRenkoBidTranslator,
                        _renkoBarAggregatorFactory,
                        cancellationToken)
                ),
                _getRenkoBarsHistoryPromiseRetryScheduler
            ).Begin();
        }

        public IPromise<GetSymbolLiveQuotePromiseResult> GetSymbolLiveQuote(ISymbol symbolModel,
            CancellationToken cancellationToken)
        {
            // The timer factory is passed to the live promises only; the history promises receive
            // none.
            return new GetSymbolLiveQuotePromise(
                symbolModel,
                _serverCommunicator,
                _protoSpotEventToSpotQuoteTranslator,
                _timerFactory,
                cancellationToken);
        }

        public IPromise<GetSymbolLiveTickBarPromiseResult> GetSymbolLiveTickBar(ISymbol symbolModel,
            TickFramePeriod tickFramePeriod, CancellationToken cancellationToken)
        {
            return new GetSymbolLiveTickBarPromise(
                symbolModel,
                tickFramePeriod, 
                _serverCommunicator, 
                _protoTickBarTranslator,
                _timerFactory, 
                cancellationToken);
        }
    }
}
