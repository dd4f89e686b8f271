/*
 * Contract for creating a live account and logging into it as one cancellable operation that
 * returns a promise.
 */
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.ViewModels.Account
{
    public interface IAutoCreateLiveAccountService
    {
        IPromise<AuthenticationActionResult> CreateAndLogIn(CancellationToken cancellationToken);
    }
}
