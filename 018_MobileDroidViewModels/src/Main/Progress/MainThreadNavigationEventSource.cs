/*
 * Moves two UI-thread navigation signals onto the main thread: a fragment transaction starting and
 * a view being shown. Each incoming event is queued on the main-thread dispatcher at middle
 * priority and raised there again as this class's own event. Subscribers such as the navigation
 * progress view model therefore handle it on the main thread. A single cancellation token is
 * passed with every queued call and is cancelled on Dispose, after both source events are
 * unsubscribed.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class MainThreadNavigationEventSource : IMainThreadNavigationEventSource, IDisposable
    {
        /// <summary>
        /// Stored once so handlers still have a token to pass after the source is disposed, when
        /// reading its Token property would throw.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadNavigationEvents _uiThreadNavigationEvents;
        private readonly IUIThreadViewShownEventSource _uiThreadViewShownEventSource;

        public MainThreadNavigationEventSource(
            IUIThreadNavigationEvents uiThreadNavigationEvents,
            IUIThreadViewShownEventSource uiThreadViewShownEventSource,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _uiThreadNavigationEvents = uiThreadNavigationEvents;
            _uiThreadViewShownEventSource = uiThreadViewShownEventSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            _uiThreadNavigationEvents.FragmentTransactionStarted += OnFragmentTransactionStarted;
            _uiThreadViewShownEventSource.ViewShown += OnViewShown;
        }

        public event Action FragmentTransactionStarted;
        public event Action ViewShown;


        /// <summary>
        /// The dispatcher call is not awaited. The handler returns at once, and the event is raised
        /// later on the main thread.
        /// </summary>
        private void OnViewShown() => _mainThreadDispatcher.ExecuteAsync(() => ViewShown.Raise(), DispatcherPriority.Middle, _cancellationToken);

        private void OnFragmentTransactionStarted() => _mainThreadDispatcher.ExecuteAsync(() => FragmentTransactionStarted.Raise(), DispatcherPriority.Middle, _cancellationToken);

        public void Dispose()
        {
            _uiThreadNavigationEvents.FragmentTransactionStarted -= OnFragmentTransactionStarted;
            _uiThreadViewShownEventSource.ViewShown -= OnViewShown;
            // Cancels the token given to every queued call, then disposes its source.
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
