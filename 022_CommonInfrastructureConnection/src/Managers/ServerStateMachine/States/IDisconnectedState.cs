/*
 * A server connection state that also records the reason for the disconnect.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
    public interface IDisconnectedState : IServerConnectionState
    {
        DisconnectReason DisconnectReason { get; }
    }
}
