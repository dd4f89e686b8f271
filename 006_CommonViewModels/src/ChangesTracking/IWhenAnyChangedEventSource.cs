using System;

namespace Common.ViewModels.ChangesTracking
{
    /// <summary>
    /// Raises Changed when any of the combined sources does; disposing unhooks the sources.
    /// </summary>
    public interface IWhenAnyChangedEventSource : IChangedEventSource, IDisposable
    {
    }
}
