/*
 * Lists trader accounts for copying with readiness status; RequestBalanceUpdating returns nothing,
 * so callers do not await it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.Account
{
	public interface ICopyAccountsRepository : IReadyStatusProviderExtended
	{
		IRepositoryItems<ICIdTraderAccount> Accounts { get; }
		void RequestBalanceUpdating();
	}
}
