/*
 * Starts proxy diagnostics as a single shared service. Each CheckProxyStatusAsync call builds a
 * new ProxyDiagnosticPromise, which sends its request at once. The promise gets the stored timer
 * factory and GUID service together with the caller's token. CIdConnection calls this after every
 * pipeline connect.
 */
using System.Threading;
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Connection.Connections.CId
{
    [Export(InstanceKind.Single, typeof(IProxyDiagnosticService))]
    public class ProxyDiagnosticService : IProxyDiagnosticService
    {
        private readonly IGuidService _guidService;
        private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

        public ProxyDiagnosticService(IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory, IGuidService guidService)
        {
            _powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
            _guidService = guidService;
        }

        public IPromise<PromiseResult> CheckProxyStatusAsync(ICIdConnection connection, CancellationToken cancellationToken)
        {
            return new ProxyDiagnosticPromise(connection, cancellationToken, _powerConsumingMainThreadTimerFactory, _guidService);
        }
    }
}
