/*
 * Disposable controller that loads market depth by symbol name.
 */
using System;

namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    public interface ISmallMarketDepthController:IDisposable
    {
        void Load (string symbolName);
    }
}
