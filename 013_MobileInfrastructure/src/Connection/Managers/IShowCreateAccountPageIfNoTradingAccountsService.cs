using System;

namespace Mobile.Infrastructure.Connection.Managers
{
	/// <summary>
	/// Shows the create-account page when the user has no trading accounts.
	/// </summary>
	public interface IShowCreateAccountPageIfNoTradingAccountsService : IDisposable
	{
	}
}
