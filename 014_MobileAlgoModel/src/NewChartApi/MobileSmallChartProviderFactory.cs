/*
 * Container-registered singleton that answers every request for a small chart provider with a new
 * SmallDummyChartProvider.
 */
using Core.Container.Attributes;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.FrameSource;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.NewChartApi;
using Mobile.CrossDomain.SymbolsApi;
using dorlaTor.API;
using dorlaTor.API.Internals;

namespace Mobile.AlgoModel.NewChartApi {
    [Export(InstanceKind.Single, typeof(ISmallChartProviderFactory))]
    public class MobileSmallChartProviderFactory : ISmallChartProviderFactory {
        public ISmallChartProvider Create(ISmallChartSource chartSource, IMessageHandlingStrategy messageHandlingStrategy, ISmallFrameSource smallFrameSource, Mobile.CrossDomain.ISmallAlgoTimeService timeService, Mobile.CrossDomain.ISafeExecuteService safeExecuteService, ISmallSymbolsProvider symbolsProvider, RunningMode runningMode, ILog log) {
            // The returned provider is built without the source, time service, symbols, mode or
            // log passed in.
            return new SmallDummyChartProvider();
        }
    }
}
