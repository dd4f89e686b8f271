/*
 * Creates async relay commands from a task-returning action. The first overload also takes a
 * can-execute predicate.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async.Factories
{
	public interface IAsyncMobileRelayCommandFactory
	{
		IAsyncMobileRelayCommand Create(Func<Task> executeAction, Func<bool> canExecuteAction);
		IAsyncMobileRelayCommand Create(Func<Task> executeAction);
	}
}
