/*
 * Fetches linked accounts as a promise of CIdGetLinkedAccountsResult; returnSubAccounts controls
 * whether sub-accounts are included, and a public cancellation token is passed along.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Linking
{
    public interface ICIdAccountLinkingService : IReadyStatusProvider
    {
        IPromise<CIdGetLinkedAccountsResult> GetList(bool returnSubAccounts, IPublicCancellationToken publicCancellationToken);
    }
}
