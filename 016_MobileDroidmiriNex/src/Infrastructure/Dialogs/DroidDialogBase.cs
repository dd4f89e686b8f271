/*
 * Wraps a native Android dialog in a task-based result. Subclasses call TryCreateDialogInUiThread
 * to resolve the main activity, build their UI in OnActivityInitializedInUiThread, and report the
 * user's choice through TrySetResultInUiThread. Dismissal through Dismiss, a cancelled token or
 * the Android cancel listener runs OnDismissInUiThread and completes the task as cancelled. Every
 * completion path shares one TaskCompletionSource, so the first to complete wins and later
 * attempts are ignored. Work is queued to the UI thread through the dispatcher at high priority.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Dialogs.Custom;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public abstract class DroidDialogBase<TResult> : IDialogWithResult<TResult> where TResult : DialogResult
    {
        [NotNull]
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        [NotNull]
        protected readonly IUIThreadDispatcher UIThreadDispatcher;
        [NotNull]
        private readonly TaskCompletionSource<TResult> _taskCompletionSource = new TaskCompletionSource<TResult>();

        /// <summary>
        /// Holds the token callback registered in GetDialogResultAsync. It is disposed after the
        /// task completes, so a later cancellation no longer calls Dismiss.
        /// </summary>
        private CancellationTokenRegistration _cancellationTokenRegistration;

        [CanBeNull]
        protected Activity Activity;

        protected abstract void OnActivityInitializedInUiThread([NotNull] Activity activity);
        protected abstract void OnDismissInUiThread([NotNull] Activity activity);

        protected DroidDialogBase(
            [NotNull] IUIThreadMainActivityProvider mainActivityProvider,
            [NotNull] IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainActivityProvider = mainActivityProvider;
            UIThreadDispatcher = uiThreadDispatcher;
        }

        public Task<TResult> GetDialogResultAsync(IPublicCancellationToken cancellationToken)
        {
            // Registration is skipped for the None token, and the field then keeps its default
            // registration.
            if (cancellationToken != PublicCancellationToken.None)
            {
                _cancellationTokenRegistration = cancellationToken.Register(Dismiss);
            }

            return _taskCompletionSource.Task;
        }

        public void Dismiss()
        {
            // Queued on the UI dispatcher rather than run inline, so the caller does not block and
            // the native dismissal happens on the UI thread.
            UIThreadDispatcher.ExecuteAsync(TryDismissInUiThread, DispatcherPriority.High);
        }

        /// <summary>
        /// The fallback result is set when no main activity is available.
        /// </summary>
        protected void TryCreateDialogInUiThread(TResult fallBackResult = default(TResult))
        {
            UIThreadDispatcher.ExecuteAsync(() => TryInitializeActivityInUiThread(fallBackResult), DispatcherPriority.High);
        }

        protected bool TrySetResultInUiThread(TResult result)
        {
            ThreadAssert.IsUI();

            return TrySetResultInternal(result, false);
        }

        protected IDialogInterfaceOnCancelListener GetOnCancelListener()
        {
            return new DialogInterfaceOnCancelListener(this);
        }

        internal class DialogInterfaceOnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly DroidDialogBase<TResult> _dialog;

            public DialogInterfaceOnCancelListener(DroidDialogBase<TResult> dialog)
            {
                _dialog = dialog;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                _dialog.TryDismissInUiThread();
            }
        }

        private void TryInitializeActivityInUiThread(TResult fallBackResult = default(TResult))
        {
            Activity = _mainActivityProvider.MainActivity;
            if (Activity == null)
            {
                // Example: with no activity and fallBackResult left at its default, the task
                // completes with that default instead of never finishing.
                TrySetResultInUiThread(fallBackResult);
                return;
            }

            OnActivityInitializedInUiThread(Activity);
        }

        private void TryDismissInUiThread()
        {
            if (Activity != null)
            {
                OnDismissInUiThread(Activity);
            }

            // Completes as cancelled, so awaiting GetDialogResultAsync throws
            // TaskCanceledException. If a result was already set, this is a no-op.
            TrySetResultInternal(default(TResult), true);
        }

        private bool TrySetResultInternal(TResult result, bool cancel)
        {
            bool isSet = cancel
                             ? _taskCompletionSource.TrySetException(new TaskCanceledException())
                             : _taskCompletionSource.TrySetResult(result);

            if (!isSet)
            {
                return false;
            }

            // Only the first successful completion reaches this line, so the registration is
            // disposed once.
            _cancellationTokenRegistration.Dispose();

            return true;
        }
    }
}
