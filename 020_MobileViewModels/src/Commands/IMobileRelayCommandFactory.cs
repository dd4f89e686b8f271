/*
 * Creates a mobile command from an action. canExecute defaults to null, and the default
 * can-execute value before the main-thread calculation defaults to true.
 */
using System;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileRelayCommandFactory
	{
		IMobileCommand Create(Action execute, Func<bool> canExecute = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = true);
	}
}
