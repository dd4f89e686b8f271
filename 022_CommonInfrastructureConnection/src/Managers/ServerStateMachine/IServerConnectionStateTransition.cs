/*
 * Moves the server connection state machine between states: disconnected with a reason,
 * reconnecting, and the authenticating and authenticated stages. MovedToState reports the state
 * that was moved to.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Managers.ServerStateMachine.States;

namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
    public interface IServerConnectionStateTransition
    {
        event Action<IServerConnectionState> MovedToState;
        void MoveToDisconnectedState(DisconnectReason disconnectReason);
        void MoveToReconnectingState();
        void MoveToAuthenticatedState();
        void MoveToTradingConnectionAuthenticatingState();
        void MoveToTradingConnectionAuthenticatedState();
    }
}
