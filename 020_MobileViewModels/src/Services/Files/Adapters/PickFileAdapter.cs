/*
 * Lets callers pick a file by running the file picker on the UI thread and handing back its result
 * as a task. The method bridges the dispatcher and the caller through a TaskCompletionSource, and
 * no initialization beyond the base class is needed.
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
        
        /// <summary>
        /// Reports availability unconditionally, unlike the photo adapters, which ask the photo
        /// service.
        /// </summary>
        public bool IsAvailable => true;
        
        public Task<IFile> GetAsync(IPublicCancellationToken publicCancellationToken)
        {
            // The dispatcher's task does not carry the picked file, so this source is the only
            // channel through which the file reaches the caller.
            var taskCompletionSource = new TaskCompletionSource<IFile>();
            // Picking runs on the UI thread; the returned task completes when the picker returns
            // its result, fails with its exception, or is cancelled with a dispatch cancelled
            // before running.
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    // The cancellation token is given only to the dispatch, not to PickFileAsync,
                    // so once picking has started it runs to completion.
                    var file = await _pickFileService.PickFileAsync();
                    taskCompletionSource.SetResult(file);
                }
                catch (Exception exception)
                {
                    taskCompletionSource.SetException(exception);
                }
            }, DispatcherPriority.Middle, publicCancellationToken)
                .ContinueWith(_ => taskCompletionSource.TrySetCanceled(), TaskContinuationOptions.OnlyOnCanceled);
        
            return taskCompletionSource.Task;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
        }
    }
}
