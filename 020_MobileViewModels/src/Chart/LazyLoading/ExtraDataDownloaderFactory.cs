/*
 * Shared single factory that builds an ExtraDataDownloader, handing it the viewport adapter and
 * the UI-thread chart data source unchanged.
 */
using Common.ViewModels.Charts.LazyLoading;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(InstanceKind.Single, "Chart", typeof(IExtraDataDownloaderFactory))]
    public class ExtraDataDownloaderFactory : IExtraDataDownloaderFactory
    {
        public IExtraDataDownloader Create(IViewPortForExtraDownloaderAdapter viewPortAdapter, IUIThreadChartDataSource uiChartDataSource)
        {
            return new ExtraDataDownloader(viewPortAdapter, uiChartDataSource);
        }
    }
}
