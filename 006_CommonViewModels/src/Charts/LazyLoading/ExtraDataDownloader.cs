/*
 * Triggers loading of older chart history when the viewport reaches its first item. On each
 * start-index change it asks the UI-thread data source to load more history, but only when the
 * start index is zero or below and the source reports more history. Dispose releases the
 * subscription made in the constructor.
 */
namespace Common.ViewModels.Charts.LazyLoading
{
    public class ExtraDataDownloader : IExtraDataDownloader
    {
        private readonly IUIThreadChartDataSource _uiChartDataSource;
        private readonly IViewPortForExtraDownloaderAdapter _viewPort;

        public ExtraDataDownloader(IViewPortForExtraDownloaderAdapter viewPort, IUIThreadChartDataSource uiChartDataSource)
        {
            _viewPort = viewPort;
            _uiChartDataSource = uiChartDataSource;
            _viewPort.StartIndexChanged += OnStartIndexChanged;
        }

        private void OnStartIndexChanged()
        {
            if (_viewPort.StartIndex > 0 || !_uiChartDataSource.HasMoreHistory)
            {
                return;
            }
            _uiChartDataSource.LoadHistoryAsync();
        }

        public void Dispose()
        {
            _viewPort.StartIndexChanged -= OnStartIndexChanged;
        }
    }
}
