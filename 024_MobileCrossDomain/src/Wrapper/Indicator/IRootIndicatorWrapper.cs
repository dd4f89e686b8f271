/*
 * Disposable root indicator wrapper set up in one Initialize call with metadata, symbol name,
 * chart frame period, named parameter values, start server time and a message dispatcher.
 */
using System;
using System.Collections.Generic;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Metadata;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    public interface IRootIndicatorWrapper:IDisposable
    {
        void Initialize (IndicatorMetadata metadata, string symbolName,
            ChartFramePeriodValue chartFramePeriodValue, Dictionary<string, object> parameterValues, 
            DateTime startServerDateTime, IMessageDispatcher messageDispatcher);

    }
}
