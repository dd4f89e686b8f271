/*
 * Notifying, disposable view model exposing zoom parameters and the chart frame period.
 */
using Common.Domain.ChartFrames;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IChartContextViewModel : INotifyPropertyChanged, IDisposable
    {
        IZoomParameters ZoomParameters { get; }
        ChartFramePeriod ChartFramePeriod { get; }
    }
}
