/*
 * Extends the UI-thread chart data source with ready status, a link to its main-thread counterpart
 * and a reload call. It also exposes the last source error and a history-loaded flag, and each of
 * these two has its own change event.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Chart.ChartSource;
using Common.ViewModels.Charts.LazyLoading;
using Mobile.AlgoModel.Chart;
using System;

namespace Mobile.ViewModels.Chart.DataSource
{
    public interface IMobileUIThreadChartDataSource : IUIThreadChartDataSource, IReadyStatusProvider
    {
        IMainThreadChartDataSource MainThreadChartDataSource { get; }

        void ReloadAsync();

        event Action ErrorUpdated;
        IChartSourceError Error { get; }
        Boolean IsHistoryLoaded { get; }
        event Action IsHistoryLoadedChanged;
    }
}
