/*
 * Signals the end of maintenance mode when both the server connection and the main cID connection
 * are ready. Each readiness change on either provider rechecks both. Readiness that already holds
 * at construction triggers nothing until a change event arrives.
 */
using Common.Container.Helpers.Attributes;
using Common.Connection.Maintenance;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Ready
{
    [Export(InstanceKind.Single, typeof(ICIdAndServerConnectionsReadyObserver))]
    public class CIdAndServerConnectionsReadyObserver : ICIdAndServerConnectionsReadyObserver
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;

        public CIdAndServerConnectionsReadyObserver(IServerConnectionStatusProvider serverConnectionStatusProvider,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IMaintenanceModeExitEventSource maintenanceModeExitEventSource)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _maintenanceModeExitEventSource = maintenanceModeExitEventSource;
            _serverConnectionStatusProvider.IsReadyChanged += TryRaise;
            _cIdMainConnectionStatusProvider.IsReadyChanged += TryRaise;
        }
        
        /// <summary>
        /// RaiseExit fires on every change event after which both providers report ready. For
        /// example, if one connection drops and recovers, the exit is raised again.
        /// </summary>
        private void TryRaise()
        {
            if (_serverConnectionStatusProvider.IsReady && _cIdMainConnectionStatusProvider.IsReady)
            {
                _maintenanceModeExitEventSource.RaiseExit();
            }
        }

        public void Dispose()
        {
            _serverConnectionStatusProvider.IsReadyChanged -= TryRaise;
            _cIdMainConnectionStatusProvider.IsReadyChanged -= TryRaise;
        }
    }
}
