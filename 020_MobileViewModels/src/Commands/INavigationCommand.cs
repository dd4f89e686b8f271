using System;

namespace Mobile.ViewModels.Commands
{
	/// <summary>
	/// A command that opens or closes screens.
	/// </summary>
	public interface INavigationCommand : IMobileCommand
	{
		/// <summary>
		/// Adds an action run each time the command executes, before the navigation itself; returns
		/// the same command so the call can be chained after the factory.
		/// </summary>
		INavigationCommand AddOnExecuteListener(Action listener);
	}
}
