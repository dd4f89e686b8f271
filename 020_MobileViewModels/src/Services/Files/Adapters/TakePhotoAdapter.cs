/*
 * Lets callers take a new photo by running the photo service's capture on the UI thread and
 * returning the captured file as a task. Availability reflects the photo service's take-photo
 * flag, and initialization runs the base class before initializing the photo service.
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
    [Export(InstanceKind.PerDependency, typeof(ITakePhotoAdapter))]
    public sealed class TakePhotoAdapter : AsyncInitializationObject, ITakePhotoAdapter
    {
        private readonly IPhotoService _photoService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public TakePhotoAdapter(IPhotoService photoService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _photoService = photoService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        /// <summary>
        /// Reads the service flag on every access instead of caching it, so it follows the
        /// service's current state.
        /// </summary>
        public bool IsAvailable => _photoService.IsTakePhotoAvailable;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Capture is dispatched to the UI thread; its result or failure is relayed through the
            // task completion source, which a dispatch cancelled before running cancels.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    // The caller's token is passed on to the capture as well as to the dispatch.
                    var file = await _photoService.TakePhotoAsync(publicCancellationToken);
                    taskCompletionSource.SetResult(file);
                }
                catch (Exception exception)
                {
                    // Exceptions from the capture are relayed to the caller's task instead of
                    // escaping the dispatched delegate.
                    taskCompletionSource.SetException(exception);
                }
            }, DispatcherPriority.Middle, publicCancellationToken)
                .ContinueWith(_ => taskCompletionSource.TrySetCanceled(), TaskContinuationOptions.OnlyOnCanceled);

            return taskCompletionSource.Task;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            await _photoService.Initialize(cancellationToken);
        }
    }
}
