using System;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Hides the soft keyboard before each navigation while alive.
    /// </summary>
    public interface IHideKeyboardOnNavigationMonitor : IDisposable
    {
    }
}
