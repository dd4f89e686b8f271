/*
 * Exposes the server version string with readiness status.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.ServerVersion
{
    public interface IServerVersionRepository : IReadyStatusProvider
    {
        string ServerVersion { get; }
    }
}
