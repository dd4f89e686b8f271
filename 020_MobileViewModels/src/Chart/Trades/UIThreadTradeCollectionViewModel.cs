/*
 * UI-thread wrapper that builds its trade collection view model on the main thread. Construction,
 * on the UI thread, queues creation on the main dispatcher; once created, IsReady becomes true and
 * listeners are notified back on the UI thread. MainThreadViewModel stays null until then. Dispose
 * cancels any pending work and queues disposal of the main-thread view model on the main thread.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadTradeCollectionViewModel))]
    public class UIThreadTradeCollectionViewModel : ViewModel, IUIThreadTradeCollectionViewModel
    {
        /// <summary>
        /// Cancelled in Dispose so a creation or ready notification still queued does not run
        /// afterwards.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IFactory<IPanelContext, IMainThreadTradeCollectionViewModel> _mainThreadViewModelFactory;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private bool _isReady;
        private IMainThreadTradeCollectionViewModel _mainThreadViewModel;
        
        public UIThreadTradeCollectionViewModel(IPanelContext panelContext
            , IFactory<IPanelContext, IMainThreadTradeCollectionViewModel> mainThreadViewModelFactory
            , IMainThreadDispatcher mainThreadDispatcher
            , IUIThreadDispatcher uiThreadDispatcher
            , IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            ThreadAssert.IsUI();

            // The event is tied to the UI thread, which is why the setter of IsReady posts its
            // notification there.
            _isReadyChangedEvent = new Event<IIsReadyChangedListener>(ThreadKind.UI);
            _panelContext = panelContext;
            _mainThreadViewModelFactory = mainThreadViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _cancellationToken = privateCancellationTokenFactory.Create();
            // Creation runs asynchronously at high priority, so the constructor returns before
            // MainThreadViewModel exists.
            _mainThreadDispatcher.ExecuteAsync(CreateMainThreadViewModel, DispatcherPriority.High, _cancellationToken.PublicToken);
        }

        public IMainThreadTradeCollectionViewModel MainThreadViewModel
        {
            get => _mainThreadViewModel;
            private set => SetProperty(ref _mainThreadViewModel, value);
        }

        public bool IsReady
        {
            get => _isReady;
            // Called from the main thread in CreateMainThreadViewModel; the value is stored at
            // once, but listeners are notified through the UI dispatcher.
            private set
            {
                _isReady = value;

                _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    _isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
                }, DispatcherPriority.High, _cancellationToken.PublicToken);
            }
        }

        public event Action IsReadyChanged;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        /// <summary>
        /// Asserted to run on the main thread; the view model is assigned before IsReady is set, so
        /// listeners that react to readiness find it present.
        /// </summary>
        private void CreateMainThreadViewModel()
        {
            ThreadAssert.IsMain();

            MainThreadViewModel = _mainThreadViewModelFactory.Create(_panelContext);

            IsReady = true;
        }

        /// <summary>
        /// Null-conditional because disposal can run when creation was cancelled or never happened.
        /// </summary>
        private void DisposeInMainThread()
        {
            _mainThreadViewModel?.Dispose();
        }

        /// <summary>
        /// The token is cancelled first so queued creation or notifications are dropped, and the
        /// disposal itself is queued with PublicCancellationToken.None so that cancellation does
        /// not skip it.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsUI();

            _cancellationToken.Cancel();

            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread
                , DispatcherPriority.High
                , PublicCancellationToken.None);
        }
    }
}
