/*
 * Lets callers choose a photo from the device by running the photo service's picker on the UI
 * thread and returning its result as a task. Availability comes from the photo service, and
 * initialization first runs the base class and then initializes that service.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    [Export(InstanceKind.PerDependency, typeof(IPickPhotoAdapter))]
    public sealed class PickPhotoAdapter : AsyncInitializationObject, IPickPhotoAdapter
    {
        private readonly IPhotoService _photoService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public PickPhotoAdapter(IPhotoService photoService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _photoService = photoService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        public bool IsAvailable => _photoService.IsPickPhotoAvailable;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Picking runs on the UI thread; the caller awaits the task completion source rather
            // than the dispatch. A failed pick fails it, and a dispatch cancelled before running
            // cancels it.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    // The same token reaches both the dispatch and PickPhotoAsync, so cancellation
                    // can also reach the picker after it has started.
                    var file = await _photoService.PickPhotoAsync(publicCancellationToken);
                    taskCompletionSource.SetResult(file);
                }
                catch (Exception exception)
                {
                    // Any exception from picking, whatever its type, faults the returned task
                    // through SetException.
                    taskCompletionSource.SetException(exception);
                }
            }, DispatcherPriority.Middle, publicCancellationToken)
                .ContinueWith(_ => taskCompletionSource.TrySetCanceled(), TaskContinuationOptions.OnlyOnCanceled);

            return taskCompletionSource.Task;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            // Runs after the base initialization completes; a failure here propagates out of
            // InitializeAsync.
            await _photoService.Initialize(cancellationToken);
        }
    }
}
