/*
 * Builds AsyncMobileRelayCommandWithBusy commands, handing each one the busy-operation factory
 * received through the constructor, together with the caller's execute delegate, optional
 * canExecute and initial can-execute value. The class is exported to the container under
 * IAsyncMobileRelayCommandWithBusyFactory.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Commands.Async.Factories
{
    [UsedImplicitly]
    [Export(InstanceKind.Single, typeof (IAsyncMobileRelayCommandWithBusyFactory))]
    public class AsyncMobileRelayCommandWithBusyFactory : IAsyncMobileRelayCommandWithBusyFactory
    {
        private readonly IBusyAsyncOperationFactory _busyAsyncOperationFactory;

        public AsyncMobileRelayCommandWithBusyFactory(IBusyAsyncOperationFactory busyAsyncOperationFactory)
        {
            _busyAsyncOperationFactory = busyAsyncOperationFactory;
        }

        public IAsyncMobileRelayCommandWithBusy Create(
            [NotNull] Func<Task> executeAction,
            [CanBeNull] Func<bool> canExecute,
            bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            return new AsyncMobileRelayCommandWithBusy(
                _busyAsyncOperationFactory,
                executeAction,
                canExecute,
                defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        /// <summary>
        /// Shorthand with no canExecute delegate, leaving the initial can-execute value at true.
        /// </summary>
        public IAsyncMobileRelayCommandWithBusy Create([NotNull] Func<Task> executeAction)
        {
            return Create(executeAction, null);
        }
    }
}
