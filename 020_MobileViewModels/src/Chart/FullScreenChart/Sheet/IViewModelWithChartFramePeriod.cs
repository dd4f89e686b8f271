/*
 * A disposable frame period list entry that raises property changes and exposes its
 * ChartFramePeriod.
 */
using Common.Domain.ChartFrames;
using Common.ViewModels.Threading;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IViewModelWithChartFramePeriod : IChartFramePeriodViewModelBase, IViewModelWithRaisePropertyChanged, IDisposable
    {
        ChartFramePeriod ChartFramePeriod { get; }
    }
}
