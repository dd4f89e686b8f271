/*
 * Dispatcher that runs everything on the calling thread. CanExecute calls the given predicate
 * directly, and Execute and ExecuteAsync call the action immediately. Each constructor sets only
 * one of the two action fields: a synchronous Action or an async Func<Task>.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public class SingleThreadMobileCommandDispatcher : MobileCommandDispatcherBase
    {
        private readonly Func<bool> _canExecuteFunc;
        private readonly Action _executeAction;
        private readonly Func<Task> _executeAsyncAction;

        public SingleThreadMobileCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Action executeAction)
            : base(command)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeAction = executeAction;
        }

        public SingleThreadMobileCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Func<Task> executeAsyncAction)
            : base(command)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeAsyncAction = executeAsyncAction;
        }

        public override void RaiseCanExecuteChanged()
        {
            InvokeCanExecuteChangedHandlers();
        }

        public override bool CanExecute()
        {
            return _canExecuteFunc.Invoke();
        }

        public override async void Execute()
        {
            // Because this is async void, control returns to the caller at the first incomplete
            // await, and the caller cannot observe completion.
            await ExecuteAsync();
        }

        public override async Task ExecuteAsync()
        {
            // A non-null synchronous action takes precedence; otherwise the async delegate set by
            // the other constructor is awaited.
            if (_executeAction != null)
            {
                _executeAction();
            }
            else
            {
                await _executeAsyncAction();
            }
        }
    }
}
