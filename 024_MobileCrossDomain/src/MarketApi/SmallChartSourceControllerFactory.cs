/*
 * Builds controllers that all talk over one shared message exchanger. Each call returns a new
 * instance, so code that relies on a single controller has to keep the result. The outgoing
 * indicator controller also receives the frame source, and each market depth controller is bound
 * to the storage passed in that call.
 */
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.FrameSource;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using Mobile.CrossDomain.MarketApi.MarketDepth;

namespace Mobile.CrossDomain.MarketApi
{
    public class SmallChartSourceControllerFactory : ISmallChartSourceControllerFactory
    {
        private readonly IMessageExchanger _messageExchanger;
        private readonly ISmallFrameSource _smallFrameSource;

        public SmallChartSourceControllerFactory(IMessageExchanger messageExchanger, ISmallFrameSource smallFrameSource)
        {
            _messageExchanger = messageExchanger;
            _smallFrameSource = smallFrameSource;
        }

        public ISmallChartSourceController CreateChartSourceController()
        {
            // The new chart source controller subscribes to data messages when it is constructed
            // and stays subscribed until it is disposed.
            return new SmallChartSourceController(_messageExchanger);
        }

        public ISmallIncomingIndicatorSeriesController CreateIncomingIndicatorSeriesController()
        {
            return new SmallIncomingIndicatorSeriesController(_messageExchanger);
        }

        public ISmallOutgoingIndicatorSeriesController CreateOutgoingIndicatorSeriesController()
        {
            return new SmallOutgoingIndicatorSeriesController(_messageExchanger, _smallFrameSource);
        }

        public ISmallMarketDepthController CreateMarketDepthController(ISmallMarketDepthStorage marketDepthStorage)
        {
            return new SmallMarketDepthController(_messageExchanger, marketDepthStorage);
        }
    }
}
