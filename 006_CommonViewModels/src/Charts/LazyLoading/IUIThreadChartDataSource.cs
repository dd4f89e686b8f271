/*
 * Disposable chart data contract that loads a symbol and period, then pages in older history while
 * more is available.
 */
using System;
using Common.Domain;
using Common.Domain.ChartFrames;

namespace Common.ViewModels.Charts.LazyLoading
{
    public interface IUIThreadChartDataSource : IDisposable
    {
        bool HasMoreHistory { get; }

        void Load(string symbolCode, ChartFramePeriod chartFramePeriod);
        void LoadHistoryAsync();
    }
}
