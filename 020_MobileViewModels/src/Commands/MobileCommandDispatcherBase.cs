/*
 * Base class for command dispatchers. It owns the subscriber list behind CanExecuteChanged and
 * leaves calculating, running and deciding when to raise to subclasses. Subclasses raise through
 * InvokeCanExecuteChangedHandlers.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Keeps the CanExecuteChanged handlers and raises them with the command as sender.
    /// </summary>
    public abstract class MobileCommandDispatcherBase : IMobileCommandDispatcher
    {
        private readonly object _command;
        private EventHandler _canExecuteChanged;

        protected MobileCommandDispatcherBase(object command)
        {
            _command = command;
        }

        public event EventHandler CanExecuteChanged
        {
            add => _canExecuteChanged += value;
            remove => _canExecuteChanged -= value;
        }

        public abstract void RaiseCanExecuteChanged();

        public abstract bool CanExecute();

        public abstract void Execute();

        public abstract Task ExecuteAsync();

        protected void InvokeCanExecuteChangedHandlers()
        {
            // Handlers receive the command object, not this dispatcher. With no subscribers
            // nothing is called.
            _canExecuteChanged?.Invoke(_command, EventArgs.Empty);
        }

        public virtual void Dispose()
        {
            // Raising after Dispose does nothing, because the delegate is null.
            _canExecuteChanged = null;
        }
    }
}
