using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    /// <summary>
    /// Always available; file picking needs no prior setup beyond base initialization.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPickFileAdapter))]
    public sealed class PickFileAdapter : AsyncInitializationObject, IPickFileAdapter
    {
        private readonly IPickFileService _pickFileService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public PickFileAdapter(IPickFileService pickFileService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _pickFileService = pickFileService;
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        public bool IsAvailable => true;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Picking runs on the UI thread; the returned task completes when the picker returns
            // its result.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                var file = await _pickFileService.PickFileAsync();
                // If the dispatch is cancelled before running, or picking throws, this task never
                // completes.
                taskCompletionSource.SetResult(file);
            }, DispatcherPriority.Middle, publicCancellationToken);
        
            return taskCompletionSource.Task;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
        }
    }
}
