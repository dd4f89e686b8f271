/*
 * Creates the market API controllers: chart source, incoming and outgoing indicator series, and
 * market depth; only the market depth controller is given a storage when created.
 */
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using Mobile.CrossDomain.MarketApi.MarketDepth;

namespace Mobile.CrossDomain.MarketApi
{
    public interface ISmallChartSourceControllerFactory
    {
        ISmallChartSourceController CreateChartSourceController();
        
        ISmallIncomingIndicatorSeriesController CreateIncomingIndicatorSeriesController();
        
        ISmallOutgoingIndicatorSeriesController CreateOutgoingIndicatorSeriesController();
        
        ISmallMarketDepthController CreateMarketDepthController (ISmallMarketDepthStorage marketDepthStorage);
    }
}
