using System;

namespace Mobile.ViewModels.Commands
{
	public interface INavigationCommandFactory
	{
		/// <summary>
		/// The overload without canExecute gives a command that may always run.
		/// </summary>
		INavigationCommand Create(Action execute, Func<bool> canExecute);
		INavigationCommand Create(Action execute);

		/// <summary>
		/// Navigates to viewModelType and passes parameter, which may be null.
		/// </summary>
		INavigationCommand Create(Type viewModelType, object parameter = null);

		/// <summary>
		/// For view models that live on the UI thread: the command is executed from there.
		/// </summary>
		INavigationCommand CreateOnUiThread(Action execute);
	}
}
