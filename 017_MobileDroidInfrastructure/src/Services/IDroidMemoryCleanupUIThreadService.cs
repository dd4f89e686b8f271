using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Collects garbage when the platform reports memory pressure, while alive.
    /// </summary>
    public interface IDroidMemoryCleanupUIThreadService : IDisposable
    {
    }
}
