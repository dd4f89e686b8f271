/*
 * Checks proxy status over a CId connection, returning a promise and taking a standard
 * CancellationToken.
 */
using System.Threading;
using Common.Domain.CId;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Connections.CId
{
    public interface IProxyDiagnosticService
    {
        IPromise<PromiseResult> CheckProxyStatusAsync(ICIdConnection connection, CancellationToken cancellationToken);
    }
}
