/*
 * Turns server execution events that carry a no-money error into a NotEnoughBalance notification.
 * The server callback is registered only when the build enables not-enough-balance redirects.
 * Dispose unregisters it under the same check, so both must see the same configuration value.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Trading;
using Common.Infrastructure.Server.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Trading
{
    [Export(InstanceKind.Single, typeof (INotEnoughBalanceEventSource))]
    public class NotEnoughBalanceEventSource : INotEnoughBalanceEventSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IServerCommunicator _serverCommunicator;

        public NotEnoughBalanceEventSource(IServerCommunicator serverCommunicator, IBuildConfiguration buildConfiguration)
        {
            _serverCommunicator = serverCommunicator;
            _buildConfiguration = buildConfiguration;
            if (_buildConfiguration.IsNotEnoughBalanceRedirectEnabled)
            {
                _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            }
        }

        public event Action NotEnoughBalance;

        /// <summary>
        /// Events are ignored when the error code is null or empty, or when it translates to any
        /// domain code other than TradeNoMoney. The cmdId argument is not used.
        /// </summary>
        private void OnProtoExecutionEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (executionEvent.ErrorCode.IsNullOrEmpty() || executionEvent.ErrorCode.TranslateToDomain() != ErrorCode.TradeNoMoney)
            {
                return;
            }
            NotEnoughBalance.Raise();
        }

        public void Dispose()
        {
            if (_buildConfiguration.IsNotEnoughBalanceRedirectEnabled)
            {
                _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            }
        }
    }
}
