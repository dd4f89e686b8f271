/*
 * Requests an auth token for one account id as a cancellable promise.
 */
using System.Threading;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Common.Domain.CId
{
    public interface IHubAuthTokenService
    {
        IPromise<CIdAuthTokenResult> RequestAuthToken(long pellaroTraderAccountId, CancellationToken cancellationToken);
    }
}
