/*
 * Command logic behind a mobile command: can-execute checks, change notification, and synchronous
 * or awaitable execution.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands
{
	public interface IMobileCommandDispatcher: IDisposable
	{
		event EventHandler CanExecuteChanged;

		void RaiseCanExecuteChanged();
		bool CanExecute();
		void Execute();

		Task ExecuteAsync();
	}
}
