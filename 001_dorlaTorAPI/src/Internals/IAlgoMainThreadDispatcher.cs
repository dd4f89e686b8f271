using System;

namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Queues actions to run later on the algo's own thread.
    /// </summary>
    public interface IAlgoMainThreadDispatcher
    {
        void BeginInvokeOnMainThread(Action action);

        void BeginInvokeOnMainThread(string methodName, Action action);

        void BeginInvokeOnMainThread<T>(Action<T> action, T parameter);

        void BeginInvokeOnMainThread<T>(string methodName, Action<T> action, T parameter);
    }
}
