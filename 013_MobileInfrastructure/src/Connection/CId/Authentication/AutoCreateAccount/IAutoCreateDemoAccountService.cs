/*
 * Creates a demo account and logs into it, returning a non-null promise of the authentication
 * result. A required cancellation token is passed in.
 */
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount
{
    public interface IAutoCreateDemoAccountService
    {
        [NotNull]
        IPromise<AuthenticationActionResult> CreateAndLogIn([NotNull] IPublicCancellationToken publicCancellationToken);
    }
}
