/*
 * Gives UI-thread code a view of the main-thread back stack. Construction queues a step on the
 * main thread. That step resolves the lazy back stack and wraps its collection as a
 * `UIThreadCollection`. It then queues a step on the UI thread that sets `IsInitialized` and
 * raises `Initialized`. Until then, `BackStack` is null, so consumers should check `IsInitialized`
 * or wait for `Initialized`.
 */
using System;
using System.Threading;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Navigation;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class UIThreadBackStack : IUIThreadBackStack, IDisposable
    {
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Resolved only inside `InitializeInMainThread`.
        /// </summary>
        private readonly Lazy<IMainThreadBackStack> _mainThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        public event Action Initialized;

        public UIThreadBackStack(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher, Lazy<IMainThreadBackStack> mainThreadBackStack)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadBackStack = mainThreadBackStack;

            _cancellationTokenSource = new CancellationTokenSource();
            // The token is stored because reading `Token` from a disposed source throws
            // `ObjectDisposedException`. The UI step can then still be queued with it after
            // `Dispose`.
            _cancellationToken = _cancellationTokenSource.Token;

            // mainThreadBackStack access should be performed on main thread
            mainThreadDispatcher.ExecuteAsync(InitializeInMainThread, DispatcherPriority.Middle, _cancellationToken);
        }

        public bool IsInitialized { get; private set; }

        public UIThreadCollection<IBackStackItem> BackStack { get; private set; }

        private void InitializeInMainThread()
        {
            BackStack = _mainThreadBackStack.Value.BackStack.AsUIThreadCollection();

            // Queued from inside the main-thread step, so `Initialized` is raised only after
            // `BackStack` has been assigned.
            _uiThreadDispatcher.ExecuteAsync(MarkAsInitialized, DispatcherPriority.Middle, _cancellationToken);
        }

        private void MarkAsInitialized()
        {
            IsInitialized = true;
            Initialized.Raise();
        }

        public void Dispose()
        {
            // Both initialization steps were queued with this source's token.
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
