/*
 * Wraps a caller's async delegate and optional predicate in the dispatcher-based command. With no
 * predicate, CanExecuteAlwaysTrue is true, so CanExecute answers true at once and the main-thread
 * check never invokes the missing delegate.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public class AsyncMobileRelayCommand : AsyncMobileCommandBase, IAsyncMobileRelayCommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Func<Task> _executeAction;

        public AsyncMobileRelayCommand(
            Func<Task> executeAction,
            Func<bool> canExecute = null,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            // A missing execute delegate fails here, at construction, rather than on first
            // execution.
            _executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            _canExecute = canExecute;
        }

        protected sealed override bool CanExecuteAlwaysTrue => _canExecute == null;

        public override event EventHandler CanExecuteChanged
        {
            // Forwards to the base accessors, which register the handler with the dispatcher.
            add => base.CanExecuteChanged += value;
            remove => base.CanExecuteChanged -= value;
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            return CanExecuteAlwaysTrue || _canExecute();
        }

        protected sealed override Task ExecuteForMainThread()
        {
            return _executeAction();
        }
    }
}
