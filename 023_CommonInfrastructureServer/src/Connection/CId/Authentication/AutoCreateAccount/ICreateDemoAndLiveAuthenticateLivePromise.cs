using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    /// <summary>
    /// Creates a demo and a live account and signs in to the live one.
    /// </summary>
    public interface ICreateDemoAndLiveAuthenticateLivePromise : IPromise<AuthenticationActionResult>
    {
    }
}
