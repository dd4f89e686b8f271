/*
 * Reconnects the application whenever the main cID connection reports a user region change. The
 * callback registration lives until Dispose.
 */
using Common.Container.Helpers.Attributes;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;

namespace Common.Infrastructure.Connection.Reconnect
{
    [Export(InstanceKind.Single, typeof(IUserRegionChangedReconnectionSupervisor))]
    public class UserRegionChangedReconnectionSupervisor : IUserRegionChangedReconnectionSupervisor
    {
        private readonly IReconnectionService _reconnectionService;
        private readonly IDisposable _registrationDisposable;
        private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UserRegionChangedReconnectionSupervisor));

        public UserRegionChangedReconnectionSupervisor(ICIdMainConnectionManager cIdMainConnectionManager, IReconnectionService reconnectionService)
        {
            _reconnectionService = reconnectionService;
            _registrationDisposable = cIdMainConnectionManager.RegisterCallback<ProtoCIDChangeUserRegionEvent>(OnChangeUserRegion);
        }

        /// <summary>
        /// The command id is ignored. Every region change event triggers a reconnect tagged
        /// UserRegionChanged.
        /// </summary>
        private void OnChangeUserRegion(ProtoCIDChangeUserRegionEvent changeUserRegionEvent, string cmdId)
        {
            _logger.Info("Reconnection was initiated because region changed.");
            _reconnectionService.Reconnect(global::Common.Domain.Connection.DisconnectReason.UserRegionChanged);
        }

        public void Dispose()
        {
            _registrationDisposable.Dispose();
        }
    }
}
