/*
 * Relay version of the busy-guarded command. ExecuteImpl awaits the caller's delegate, and
 * CanExecuteImpl evaluates the caller's predicate, treating a null predicate as true.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Commands.Async
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public class AsyncMobileRelayCommandWithBusy : AsyncMobileCommandWithBusyBase, IAsyncMobileRelayCommandWithBusy
    {
        private readonly Func<bool> _canExecute;
        private readonly Func<Task> _executeAction;

        public AsyncMobileRelayCommandWithBusy(
            [NotNull] IBusyAsyncOperationFactory busyAsyncOperationFactory,
            Func<Task> executeAction,
            Func<bool> canExecute,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(busyAsyncOperationFactory, defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            _executeAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Stays false even without a predicate, so CanExecute always goes through the dispatcher
        /// and its busy check. Returning true here would report the command as executable while it
        /// runs.
        /// </summary>
        protected sealed override bool CanExecuteAlwaysTrue => false;

        protected override bool CanExecuteImpl()
        {
            return _canExecute?.Invoke() ?? true;
        }

        protected override async Task ExecuteImpl()
        {
            await _executeAction();
        }
    }
}
