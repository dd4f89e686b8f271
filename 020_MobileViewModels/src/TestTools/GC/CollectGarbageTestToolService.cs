/*
 * Test-tool service that forces several full garbage collections away from the calling thread and
 * then shows a toast. Subclasses can override CollectGarbageAsync.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.GC
{
    public abstract class CollectGarbageTestToolService : ICollectGarbageTestToolService
    {
        private readonly IToastService              _toastService;
        private readonly ITaskSchedulersProvider    _taskSchedulersProvider;

        protected CollectGarbageTestToolService(IToastService toastService, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _toastService = toastService;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public virtual async Task CollectGarbageAsync()
        {
            // Runs on the thread-pool scheduler, so the blocking waits for finalizers do not hold
            // the caller's thread.
            await Task.Factory.StartNew(() =>
                               {
                                   // Each of the five rounds collects and then waits for
                                   // finalizers. Objects kept alive only by pending finalizers can
                                   // then be reclaimed in a later round.
                                   for (var i = 0; i < 5; i++)
                                   {
                                       global::System.GC.Collect();
                                       global::System.GC.WaitForPendingFinalizers();
                                   }
                               },
                               global::System.Threading.CancellationToken.None,
                               TaskCreationOptions.None,
                               _taskSchedulersProvider.ThreadPool);

            // Shown only after all five rounds have finished, since it follows the await.
            _toastService.ShowSingleToastIfTestToolsEnabled("Garbage has been collected");
        }
    }
}
