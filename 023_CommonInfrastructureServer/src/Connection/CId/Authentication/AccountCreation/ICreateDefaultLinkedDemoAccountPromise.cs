using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    /// <summary>
    /// Creates a demo account with the broker's default parameters and links it to the user's cTrader ID.
    /// </summary>
    public interface ICreateDefaultLinkedDemoAccountPromise : IPromise<AuthenticationActionResult>
    {
    }
}
