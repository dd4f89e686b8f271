/*
 * Extended-readiness repository of visible linked CId trader accounts; unlike the loginable one,
 * it declares no per-account update event.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface IVisibleLinkedAccountRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
