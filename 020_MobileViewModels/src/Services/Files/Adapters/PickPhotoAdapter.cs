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
        
        /// <summary>
        /// Availability follows the photo service and is only meaningful after Initialize.
        /// </summary>
        public bool IsAvailable => _photoService.IsPickPhotoAvailable;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Picking runs on the UI thread; the caller awaits the task completion source rather
            // than the dispatch.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                var file = await _photoService.PickPhotoAsync(publicCancellationToken);
                // If the dispatch is cancelled or picking throws, the returned task never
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
