/*
 * Declares the indicator data series synchronization service as disposable, with nothing else.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.DataSeries
{
    public interface IIndicatorDataSeriesSynchronizationService : IDisposable
    {
    }
}
