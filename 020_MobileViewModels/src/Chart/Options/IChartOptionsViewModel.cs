/*
 * Disposable holder of the current chart option value.
 */
using System;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartOptionsViewModel : IDisposable
    {
        ChartOption Options { get; }
    }
}
