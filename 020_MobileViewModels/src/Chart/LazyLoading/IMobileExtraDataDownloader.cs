/*
 * Declares the mobile extra data downloader for lazy chart loading as disposable only.
 */
using System;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IMobileExtraDataDownloader : IDisposable
    {
    }
}
