using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Promises
{
    /// <summary>
    /// Signs the user out of the cTrader ID hub.
    /// </summary>
    public interface ICIdLogoutPromise : IPromise<PromiseResult>
    {
    }
}
