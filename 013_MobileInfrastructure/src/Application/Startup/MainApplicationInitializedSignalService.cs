/*
 * Exposes a task that completes when SetSystemInitialized is called, so code can await main
 * application initialization. SetResult throws once the source is already completed, so
 * SetSystemInitialized may be called only once.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup
{
    [Export(InstanceKind.Single, typeof(IMainApplicationInitializedSignalService), typeof(MainApplicationInitializedSignalService))]
    public class MainApplicationInitializedSignalService : IMainApplicationInitializedSignalService
    {
        private readonly TaskCompletionSource<object> _initializationTaskCompletionSource =
            new TaskCompletionSource<object>();

        public void SetSystemInitialized()
        {
            _initializationTaskCompletionSource.SetResult(null);
        }

        public Task Initialized => _initializationTaskCompletionSource.Task;
    }
}
