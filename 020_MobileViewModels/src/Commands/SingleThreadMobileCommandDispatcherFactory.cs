/*
 * Produces SingleThreadMobileCommandDispatcher instances and picks the constructor that matches
 * the execute delegate. Async commands get the Func<Task> overload; synchronous ones get the
 * Action overload.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
    public class SingleThreadMobileCommandDispatcherFactory : IMobileCommandDispatcherFactory
    {
        public IMobileCommandDispatcher CreateAsyncCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc,
            bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            // Every call creates a new dispatcher bound to the given command.
            return new SingleThreadMobileCommandDispatcher(
                command,
                canExecuteFunc,
                executeAsyncFunc);
        }

        public IMobileCommandDispatcher CreateCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Action executeAction,
            bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new SingleThreadMobileCommandDispatcher(
                command,
                canExecuteFunc,
                executeAction);
        }
    }
}
