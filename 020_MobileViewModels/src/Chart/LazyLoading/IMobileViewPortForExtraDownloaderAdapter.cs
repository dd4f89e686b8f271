/*
 * Gives the mobile viewport adapter for the extra data downloader its own type over the shared
 * adapter.
 */
using Common.ViewModels.Charts.LazyLoading;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IMobileViewPortForExtraDownloaderAdapter : IViewPortForExtraDownloaderAdapter
    {
    }
}
