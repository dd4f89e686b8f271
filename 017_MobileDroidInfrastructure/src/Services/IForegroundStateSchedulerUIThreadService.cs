using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Runs UI actions now when the app and the main activity are active, otherwise later in order.
    /// </summary>
    public interface IForegroundStateSchedulerUIThreadService : IDisposable
    {
        void ExecuteOrSchedule(Action action);
    }
}
