/*
 * Creates an extra data downloader from a viewport adapter and a UI-thread chart data source.
 */
using Common.ViewModels.Charts.LazyLoading;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IExtraDataDownloaderFactory
    {
        IExtraDataDownloader Create(IViewPortForExtraDownloaderAdapter viewPortAdapter,
                                    IUIThreadChartDataSource uiChartDataSource);
    }
}
