/*
 * Creates a new AsyncMobileRelayCommand on each call.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.Async.Factories
{
    [Export(InstanceKind.Single, typeof(IAsyncMobileRelayCommandFactory))]
    public class AsyncMobileRelayCommandFactory : IAsyncMobileRelayCommandFactory
    {
        public IAsyncMobileRelayCommand Create(Func<Task> executeAction)
        {
            // No predicate is passed, so the created command's CanExecute is always true.
            return new AsyncMobileRelayCommand(executeAction);
        }

        public IAsyncMobileRelayCommand Create(Func<Task> executeAction, Func<bool> canExecuteAction)
        {
            // A null canExecuteAction behaves like the one-argument overload.
            return new AsyncMobileRelayCommand(executeAction, canExecuteAction);
        }
    }
}
