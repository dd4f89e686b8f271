using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Memory pressure reported by the platform, raised on the UI thread.
    /// </summary>
    public interface IDroidMemoryUIThreadEventsSource
    {
        event Action MildMemoryCleanupRequired;
        event Action FullMemoryCleanupRequired;
    }
}
