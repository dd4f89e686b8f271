using System;

namespace Common.ViewModels.Charts.LazyLoading
{
    /// <summary>
    /// Loads older chart history when the viewport reaches the first bar; disposing stops it.
    /// </summary>
    public interface IExtraDataDownloader : IDisposable
    {
    }
}
