/*
 * Starts building a main-thread drawing view-model collection as soon as it is constructed, by
 * queuing the factory call on the main-thread dispatcher at low priority. The result is exposed
 * both as a property with change notification and through an awaitable accessor. Dispose cancels
 * the private token handed to that dispatch and queues disposal of the created collection on the
 * main thread.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadDrawingViewModelCollection))]
    public class UIThreadDrawingViewModelCollection : ViewModel, IUIThreadDrawingViewModelCollection
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadDrawingViewModelCollectionFactory _mainThreadViewModelCollectionFactory;
        private readonly Task _mainThreadViewModelCreationTask;
        private readonly IPanelContext _panelContext;
        /// <summary>
        /// Created per instance; its public token is passed to the creation dispatch, and it is
        /// canceled only in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISizeProvider _sizeProvider;

        public UIThreadDrawingViewModelCollection(
            IPanelContext panelContext,
            ISizeProvider sizeProvider,
            IMainThreadDispatcher mainThreadDispatcher,
            IMainThreadDrawingViewModelCollectionFactory mainThreadViewModelCollectionFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _panelContext = panelContext;
            _mainThreadDispatcher = mainThreadDispatcher;
            _mainThreadViewModelCollectionFactory = mainThreadViewModelCollectionFactory;
            _sizeProvider = sizeProvider;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _mainThreadViewModelCreationTask = CreateMainThreadViewModelInMainThread();
        }

        public Task<IMainThreadDrawingViewModelCollection> GetMainThreadViewModelAsync(
            IPublicCancellationToken cancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<IMainThreadDrawingViewModelCollection>();

            // A caller's cancellation ends only the returned task, not the shared creation task.
            cancellationToken.Canceled += Cancel;

            // Whichever of the caller's cancel, creation completion or creation cancellation comes
            // first wins, since every path uses TrySet. NotOnCanceled also fires when creation
            // faulted, and the result is then whatever MainThreadViewModel holds.
            _mainThreadViewModelCreationTask.ContinueWith(
                task => taskCompletionSource.TrySetResult(MainThreadViewModel),
                TaskContinuationOptions.NotOnCanceled);

            _mainThreadViewModelCreationTask.ContinueWith(
                task => taskCompletionSource.TrySetCanceled(),
                TaskContinuationOptions.OnlyOnCanceled);

            return taskCompletionSource.Task;

            void Cancel()
            {
                taskCompletionSource.TrySetCanceled();
                // The handler unsubscribes itself after firing.
                cancellationToken.Canceled -= Cancel;
            }
        }

        public IMainThreadDrawingViewModelCollection MainThreadViewModel { get; private set; }

        private async Task CreateMainThreadViewModelInMainThread()
        {
            await _mainThreadDispatcher.ExecuteAsync(
                CreateMainThreadViewModel,
                DispatcherPriority.Low,
                _privateCancellationToken.PublicToken);
        }

        private void CreateMainThreadViewModel()
        {
            MainThreadViewModel = _mainThreadViewModelCollectionFactory.Create(_panelContext, _sizeProvider);
            // Raised after assignment so bound views observe the new collection.
            RaisePropertyChanged(nameof(MainThreadViewModel));
        }

        private void DisposeInMainThread()
        {
            // The property is null when the creation has not run.
            MainThreadViewModel?.Dispose();
        }

        public void Dispose()
        {
            _privateCancellationToken.Cancel();
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread);
        }
    }
}
