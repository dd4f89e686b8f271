/*
 * Readiness-aware repository of all linked CId trader accounts, with a call that requests updated
 * balances for them.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface IAccountsFromAllBrokersRepository : IReadyStatusProvider
    {
        IRepositoryItems<ICIdTraderAccount> AllLinkedAccounts { get; }

        void RequestBalanceUpdating();
    }
}
