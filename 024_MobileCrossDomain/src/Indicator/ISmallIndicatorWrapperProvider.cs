/*
 * Disposable provider of indicator wrappers built from a chart source, a CLR indicator type,
 * parameter values keyed by name, and an AlgoContext.
 */
using System;
using System.Collections.Generic;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.Wrapper;

namespace Mobile.CrossDomain.Indicator
{
    public interface ISmallIndicatorWrapperProvider:IDisposable
    {
        ISmallIndicatorWrapper CreateRoot(ISmallChartSource smallChartSource,Type clrIndicatorType,
            Dictionary<string,object> parameterValues, AlgoContext algoContext);
        /// <summary>
        /// Takes the same arguments as CreateRoot, for wrappers asked for as nested rather than
        /// root.
        /// </summary>
        ISmallIndicatorWrapper GetNested(ISmallChartSource smallChartSource,Type clrIndicatorType,
            Dictionary<string,object> parameterValues, AlgoContext algoContext);
    }
}
