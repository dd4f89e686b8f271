using System;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Keeps the fragments of one fragment manager in step with the view-model back stack until
    /// disposed.
    /// </summary>
    public interface IBackStackSynchronizationService : IDisposable
    {
    }
}
