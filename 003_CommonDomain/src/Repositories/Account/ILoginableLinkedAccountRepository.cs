/*
 * Repository of loginable linked CId trader accounts with extended readiness, raising an event
 * with each updated account.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface ILoginableLinkedAccountRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }

        event Action<ICIdTraderAccount> AccountUpdated;
    }
}
