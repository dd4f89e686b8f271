using System;
using Core.Framework.Extension;

namespace Common.ViewModels.Charts.LazyLoading
{
    /// <summary>
    /// Contains index of the first bar on the screen or null if it cannot be calculated.
    ///
    /// Index is about the big view model collection, not the viewport! So that the when the viewport changes, index also changes.
    /// </summary>
    public interface IViewPortForExtraDownloaderAdapter : IDisposable
    {
        /// <summary>
        /// Null while no index can be calculated, so callers must check for a value first.
        /// </summary>
        int? StartIndex { get; }
        event Action StartIndexChanged;
    }
}
