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
        /// Availability follows the photo service's camera support, known after Initialize.
        /// </summary>
        public bool IsAvailable => _photoService.IsTakePhotoAvailable;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Capture is dispatched to the UI thread; its result is relayed through the task
            // completion source.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                var file = await _photoService.TakePhotoAsync(publicCancellationToken);
                // If the dispatch is cancelled or capture throws, the returned task never
                // completes.
                taskCompletionSource.SetResult(file);
            }, DispatcherPriority.Middle, publicCancellationToken);

            return taskCompletionSource.Task;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            await _photoService.Initialize(cancellationToken);
        }
    }
}
