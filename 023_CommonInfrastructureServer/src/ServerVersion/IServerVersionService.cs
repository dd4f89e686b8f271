/*
 * Requests the server version and returns a promise of the result.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.ServerVersion
{
    public interface IServerVersionService
    {
        IPromise<GetServerVersionResult> GetServerVersionAsync();
    }
}
