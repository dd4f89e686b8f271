/*
 * One state of the server connection machine. Initialize supplies the context and transition that
 * the Context and Transition properties expose; EnterState and ExitState bracket the state's
 * active period, and the state handles Authenticate and Disconnect requests itself.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
    public interface IServerConnectionState
    {
        ConnectionState ConnectionState { get; }
        string Name { get; }
        IServerConnectionStateTransition Transition { get; }
        IServerConnectionStateContext Context { get; }
        void Initialize(IServerConnectionStateContext context, IServerConnectionStateTransition serverConnectionStateTransition);
        void EnterState();
        void ExitState();
        void Authenticate();
        void Disconnect(DisconnectReason reason);
    }
}
