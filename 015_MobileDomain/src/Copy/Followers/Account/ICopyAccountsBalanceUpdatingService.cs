using System;

namespace Mobile.Domain.Copy.Followers.Account
{
	/// <summary>
	/// Keeps the copy accounts' balances updated while copying is active.
	/// </summary>
	public interface ICopyAccountsBalanceUpdatingService : IDisposable
	{
	}
}
