/*
 * Creates async relay commands with busy state. The full overload takes a can-execute predicate
 * and a default can-execute value for use before the main-thread calculation, which is true unless
 * given.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async.Factories
{
	public interface IAsyncMobileRelayCommandWithBusyFactory
	{
		IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction, Func<bool> canExecute, bool defaultCanExecuteValueBeforeCalculationInMainThread = true);
		IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction);
	}
}
