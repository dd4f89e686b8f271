/*
 * Creates a command dispatcher in an async variant and a synchronous one. Both take the command as
 * a plain object and a can-execute function, all annotated NotNull. Both also take the default
 * can-execute value to use before the main-thread calculation.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileCommandDispatcherFactory
	{
		IMobileCommandDispatcher CreateAsyncCommandDispatcher(
			[NotNull] object command,
			[NotNull] Func<bool> canExecuteFunc,
			[NotNull] Func<Task> executeAsyncFunc, 
			bool defaultCanExecuteValueBeforeCalculationInMainThread);

		IMobileCommandDispatcher CreateCommandDispatcher(
			[NotNull] object command,
			[NotNull] Func<bool> canExecuteFunc,
			[NotNull] Action executeAction, 
			bool defaultCanExecuteValueBeforeCalculationInMainThread);
	}
}
