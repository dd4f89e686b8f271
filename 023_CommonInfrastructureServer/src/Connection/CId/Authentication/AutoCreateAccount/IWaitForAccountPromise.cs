using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    /// <summary>
    /// Completes when the account the user is waiting for shows up among the linked accounts.
    /// </summary>
    public interface IWaitForAccountPromise : IPromise<AuthenticationActionResult>
    {
    }
}
