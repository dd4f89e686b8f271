/*
 * Disposable loader of chart history, initialized with a chart source storage; LoadHistory returns
 * an int, and LoadHistoryAsync reports a chart source and int through a callback that may be null.
 */
using System;
using dorlaTor.API;
using JetBrains.Annotations;

namespace Mobile.CrossDomain.MarketApi
{
    public interface ISmallChartSourceController : IDisposable
    {
        void Initialize(ISmallChartSourceStorage smallChartSourceStorage);
        int LoadHistory (string symbolName, TimeFrame timeFrame);
        void LoadHistoryAsync (string symbolName, TimeFrame timeFrame, [CanBeNull] Action<ISmallChartSource, int> callback);
    }
}
