/*
 * Provides a process-wide Initialized task that completes when MarkAsInitialized is called. The
 * completion source is static, and SetResult succeeds only once, so a second MarkAsInitialized
 * call throws.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.InitializeStatus;

namespace Mobile.Infrastructure.Bootstrapper
{
    public class ServicesInitializedStatus : IInitializedStatusProvider
    {
        public static readonly ServicesInitializedStatus Instance = new ServicesInitializedStatus();
        private static readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        public Task Initialized => _taskCompletionSource.Task;

        public static void MarkAsInitialized()
        {
            _taskCompletionSource.SetResult(null);
        }
    }
}
