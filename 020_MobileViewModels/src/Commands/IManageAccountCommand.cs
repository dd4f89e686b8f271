using System;

namespace Mobile.ViewModels.Commands
{
	/// <summary>
	/// Opens one of the account management pages of the identity service in the external browser.
	/// </summary>
	public interface IManageAccountCommand : IMobileCommand
	{
		/// <summary>
		/// Adds an action run each time the command executes; returns the same command so the call
		/// can be chained after the factory.
		/// </summary>
		IManageAccountCommand AddOnExecuteListener(Action listener);
	}
}
