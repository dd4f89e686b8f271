/*
 * Runs an action, with or without one argument, on the main thread by queuing it on the given
 * dispatcher at middle priority with no cancellation; the returned task awaits the dispatcher's
 * ExecuteAsync.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Extensions
{
    public static class ActionExtensions
    {
        public static async Task RaiseInMainThread<T>(this Action<T> action, T parameter, IMainThreadDispatcher mainThreadDispatcher)
        {
            // The lambda captures the parameter, so the value passed in now is the one Raise
            // receives later on the main thread.
            await mainThreadDispatcher.ExecuteAsync(() => action.Raise(parameter), DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        public static async Task RaiseInMainThread(this Action action, IMainThreadDispatcher mainThreadDispatcher)
        {
            await mainThreadDispatcher.ExecuteAsync(() => action.Raise(), DispatcherPriority.Middle, PublicCancellationToken.None);
        }
    }
}
