using Common.Domain.Promises;

namespace Common.Infrastructure.Server.ServerVersion
{
    /// <summary>
    /// Asks the trading server for its version.
    /// </summary>
    public interface IGetServerVersionPromise : IPromise<GetServerVersionResult>
    {
    }
}
