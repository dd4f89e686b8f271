using System;

namespace Common.ViewModels.ChangesTracking
{
    /// <summary>
    /// Has changes when any of the combined providers has; disposing unhooks the providers.
    /// </summary>
    public interface IHasChangesAggregator : IHasChangesProvider, IDisposable
    {
    }
}
