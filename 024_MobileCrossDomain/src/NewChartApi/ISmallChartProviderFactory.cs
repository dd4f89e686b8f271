/*
 * Builds a chart provider for one chart source from the message handling strategy, frame source,
 * algo time service, ISafeExecuteService, symbols provider, running mode and log it is handed.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.FrameSource;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.SymbolsApi;

namespace Mobile.CrossDomain.NewChartApi
{
    public interface ISmallChartProviderFactory
    {
        ISmallChartProvider Create(ISmallChartSource chartSource, IMessageHandlingStrategy messageHandlingStrategy,
            ISmallFrameSource smallFrameSource, ISmallAlgoTimeService timeService,
            ISafeExecuteService safeExecuteService,
            ISmallSymbolsProvider symbolsProvider,
            RunningMode runningMode, ILog log);
    }
}
