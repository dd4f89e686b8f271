/*
 * Adds a busy guard to the dispatcher-based command. ExecuteForMainThread starts an
 * IBusyAsyncOperation built around ExecuteImpl, and CanExecuteForMainThread reports false while
 * that operation is busy. Every busy-state change raises CanExecuteChanged, so bound controls can
 * disable during the work and re-enable after it. Subclasses supply ExecuteImpl and may narrow
 * availability with CanExecuteImpl, since both main-thread methods are sealed.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Commands.Async
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public abstract class AsyncMobileCommandWithBusyBase : AsyncMobileCommandBase, IAsyncMobileRelayCommand
    {
        private readonly IBusyAsyncOperation _busyAsyncOperation;

        protected abstract Task ExecuteImpl();

        protected AsyncMobileCommandWithBusyBase(
            [NotNull] IBusyAsyncOperationFactory busyAsyncOperationFactory,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            _busyAsyncOperation = busyAsyncOperationFactory.Create(ExecuteImpl);
            _busyAsyncOperation.IsBusyChanged += BusyAsyncOperationOnIsBusyChanged;
        }

        private void BusyAsyncOperationOnIsBusyChanged()
        {
            RaiseCanExecuteChanged();
        }

        public new void RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            // The busy check comes first, so CanExecuteImpl is not evaluated while the operation
            // runs.
            return !_busyAsyncOperation.IsBusy && CanExecuteImpl();
        }

        protected sealed override async Task ExecuteForMainThread()
        {
            await _busyAsyncOperation.TryStartAsync();
        }

        protected virtual bool CanExecuteImpl()
        {
            return true;
        }

        public override void Dispose()
        {
            // Unsubscribing stops a late busy-state change from calling RaiseCanExecuteChanged on
            // a disposed command.
            _busyAsyncOperation.IsBusyChanged -= BusyAsyncOperationOnIsBusyChanged;
            base.Dispose();
        }
    }
}
