/*
 * ICommand with parameterless Execute and CanExecute, a way to raise CanExecuteChanged, and
 * disposal.
 */
using System;
using System.Windows.Input;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileCommand : ICommand, IDisposable
	{
		void Execute();
		bool CanExecute();

		void RaiseCanExecuteChanged();
	}
}
