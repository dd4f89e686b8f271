/*
 * Connects a mobile chart viewport to the shared extra-data downloader. The constructor wraps the
 * viewport in an adapter and gives that adapter and the data source to the downloader factory. The
 * instance keeps both objects only so that Dispose can release them.
 */
using Common.ViewModels.Charts.LazyLoading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMobileExtraDataDownloader))]
    public class MobileExtraDataDownloader : IMobileExtraDataDownloader
    {
        private readonly IExtraDataDownloader _extraDataDownloader;
        private readonly IMobileViewPortForExtraDownloaderAdapter _viewPortAdapter;

        public MobileExtraDataDownloader(IViewPort viewPort, IUIThreadChartDataSource uiChartDataSource, IExtraDataDownloaderFactory extraDataDownloaderFactory, IFactory<IViewPort, IMobileViewPortForExtraDownloaderAdapter> viewPortAdapterFactory)
        {
            _viewPortAdapter = viewPortAdapterFactory.Create(viewPort);
            _extraDataDownloader = extraDataDownloaderFactory.Create(_viewPortAdapter, uiChartDataSource);
        }

        public void Dispose()
        {
            // The adapter is unsubscribed from the viewport before the downloader it was built
            // with is disposed.
            _viewPortAdapter.Dispose();
            _extraDataDownloader.Dispose();
        }
    }
}
