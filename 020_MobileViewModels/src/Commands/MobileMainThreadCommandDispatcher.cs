using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// CanExecute and Execute of the command run on the main thread. The UI reads the CanExecute
    /// value cached by the last main-thread calculation (the given default until the first one) and
    /// gets CanExecuteChanged on the UI thread.
    /// </summary>
    public class MobileMainThreadCommandDispatcher : MobileCommandDispatcherBase
    {
        private readonly Func<bool> _canExecuteFunc;
        private readonly Action _executeAction;
        private readonly Func<Task> _executeAsyncFunc;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private volatile bool _canExecute;
        private volatile bool _isDisposed;

        private MobileMainThreadCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Action executeAction,
            Func<Task> executeAsyncFunc,
            bool defaultCanExecuteValueBeforeCalculationInMainThread,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
            : base(command)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeAction = executeAction;
            _executeAsyncFunc = executeAsyncFunc;
            _canExecute = defaultCanExecuteValueBeforeCalculationInMainThread;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;

            // The first calculation is queued, so it runs after the command's constructor is done.
            RaiseCanExecuteChanged();
        }

        public MobileMainThreadCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Action executeAction,
            bool defaultCanExecuteValueBeforeCalculationInMainThread,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
            : this(command, canExecuteFunc, executeAction, null, defaultCanExecuteValueBeforeCalculationInMainThread, mainThreadDispatcher, uiThreadDispatcher)
        {
        }

        public MobileMainThreadCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc,
            bool defaultCanExecuteValueBeforeCalculationInMainThread,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher)
            : this(command, canExecuteFunc, null, executeAsyncFunc, defaultCanExecuteValueBeforeCalculationInMainThread, mainThreadDispatcher, uiThreadDispatcher)
        {
        }

        public override bool CanExecute()
        {
            return _canExecute;
        }

        /// <summary>
        /// Recalculates CanExecute on the main thread, then raises CanExecuteChanged on the UI
        /// thread.
        /// </summary>
        public override void RaiseCanExecuteChanged()
        {
            _mainThreadDispatcher.ExecuteAsync(() =>
                {
                    if (_isDisposed)
                    {
                        return;
                    }

                    _canExecute = _canExecuteFunc();
                    _uiThreadDispatcher.ExecuteAsync(RaiseOnUIThread, DispatcherPriority.High, PublicCancellationToken.None);
                },
                DispatcherPriority.High,
                PublicCancellationToken.None);
        }

        /// <summary>
        /// Exceptions of the action are not returned to the caller of this async void method.
        /// </summary>
        public override async void Execute()
        {
            await ExecuteAsync();
        }

        /// <summary>
        /// CanExecute is checked again on the main thread right before the action runs, so a stale
        /// cached value cannot start a command that is no longer allowed.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            Task executeTask = null;

            await _mainThreadDispatcher.ExecuteAsync(() =>
                {
                    if (_isDisposed || !_canExecuteFunc())
                    {
                        return;
                    }

                    if (_executeAction != null)
                    {
                        _executeAction();
                    }
                    else
                    {
                        executeTask = _executeAsyncFunc();
                    }
                },
                DispatcherPriority.High,
                PublicCancellationToken.None);

            if (executeTask != null)
            {
                await executeTask;
            }
        }

        private void RaiseOnUIThread()
        {
            if (!_isDisposed)
            {
                InvokeCanExecuteChangedHandlers();
            }
        }

        public override void Dispose()
        {
            _isDisposed = true;
            base.Dispose();
        }
    }
}
