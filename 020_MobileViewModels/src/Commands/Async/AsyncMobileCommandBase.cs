/*
 * Runs the command through a dispatcher. The constructor passes CanExecuteForMainThread,
 * ExecuteForMainThread and the default flag to a dispatcher from
 * MobileCommandDispatcherFactory.Instance. Execute, ExecuteAsync, CanExecuteChanged and
 * RaiseCanExecuteChanged then forward to that dispatcher. Because the delegates are made from
 * virtual methods, the dispatcher calls the most derived overrides.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async
{
    public abstract class AsyncMobileCommandBase: MobileNonParameterizedCommandBase, IAsyncMobileCommand
    {
        private readonly IMobileCommandDispatcher _mobileCommandDispatcher;

        protected abstract Task ExecuteForMainThread();

        protected AsyncMobileCommandBase(bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            _mobileCommandDispatcher = MobileCommandDispatcherFactory.Instance.CreateAsyncCommandDispatcher(
                this,
                CanExecuteForMainThread,
                ExecuteForMainThread,
                defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        /// <summary>
        /// When a subclass returns true, CanExecute answers true without asking the dispatcher. The
        /// default is false, so the dispatcher decides.
        /// </summary>
        protected virtual bool CanExecuteAlwaysTrue => false;

        public Task ExecuteAsync()
        {
            return _mobileCommandDispatcher.ExecuteAsync();
        }

        public sealed override void Execute()
        {
            _mobileCommandDispatcher.Execute();
        }

        public sealed override bool CanExecute()
        {
            return CanExecuteAlwaysTrue || _mobileCommandDispatcher.CanExecute();
        }

        /// <summary>
        /// Subscribers live in the dispatcher, not in this class, so raising must also go through
        /// the dispatcher to reach them.
        /// </summary>
        public override event EventHandler CanExecuteChanged
        {
            add => _mobileCommandDispatcher.CanExecuteChanged += value;
            remove => _mobileCommandDispatcher.CanExecuteChanged -= value;
        }

        public override void RaiseCanExecuteChanged()
        {
            _mobileCommandDispatcher.RaiseCanExecuteChanged();
        }

        protected virtual bool CanExecuteForMainThread()
        {
            return true;
        }

        public override void Dispose()
        {
            _mobileCommandDispatcher.Dispose();
            base.Dispose();
        }
    }
}
