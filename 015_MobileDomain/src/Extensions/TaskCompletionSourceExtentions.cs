/*
 * Completes a TaskCompletionSource on the main thread. It resolves the dispatcher on each call and
 * queues SetResult at high priority with no cancellation. It returns before that queued call runs.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;

namespace Mobile.Domain.Extensions
{
    public static class TaskCompletionSourceExtentions
    {
        [DebuggerStepThrough]
        public static void SetResultInMainThread<T>(
            this TaskCompletionSource<T> taskCompletionSource,
            T result)
        {
            var mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            mainThreadDispatcher.ExecuteAsync(() => taskCompletionSource.SetResult(result), DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
