using System;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// A synchronous command whose CanExecute and Execute go through a dispatcher from
    /// MobileCommandDispatcherFactory.Instance, so derived classes write them for the main thread.
    /// </summary>
    public abstract class MobileCommandBase : MobileNonParameterizedCommandBase
    {
        private readonly IMobileCommandDispatcher _mobileCommandDispatcher;

        /// <summary>
        /// defaultCanExecuteValueBeforeCalculationInMainThread is what CanExecute answers until the
        /// dispatcher has computed CanExecuteForMainThread for the first time.
        /// </summary>
        protected MobileCommandBase(bool defaultCanExecuteValueBeforeCalculationInMainThread = false)
        {
            // The virtual members are bound here; they must not be called during construction.
            _mobileCommandDispatcher = MobileCommandDispatcherFactory.Instance.CreateCommandDispatcher(
                this,
                CanExecuteForMainThread,
                ExecuteForMainThread,
                defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        protected abstract void ExecuteForMainThread();

        protected virtual bool CanExecuteForMainThread()
        {
            return true;
        }

        public override event EventHandler CanExecuteChanged
        {
            add => _mobileCommandDispatcher.CanExecuteChanged += value;
            remove => _mobileCommandDispatcher.CanExecuteChanged -= value;
        }

        public sealed override void Execute()
        {
            _mobileCommandDispatcher.Execute();
        }

        public sealed override bool CanExecute()
        {
            return _mobileCommandDispatcher.CanExecute();
        }

        public override void RaiseCanExecuteChanged()
        {
            _mobileCommandDispatcher.RaiseCanExecuteChanged();
        }

        public override void Dispose()
        {
            _mobileCommandDispatcher.Dispose();
            base.Dispose();
        }
    }
}
