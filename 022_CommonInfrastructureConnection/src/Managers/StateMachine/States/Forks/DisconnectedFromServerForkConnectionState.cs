/*
 * Routes on entry after a server disconnect or failed login. With the CId main connection ready it
 * waits for cloud accounts, and otherwise it moves to the all-disconnected state.
 */
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Forks
{
    public class DisconnectedFromServerForkConnectionState : ConnectionStateBase
    {
        public DisconnectedFromServerForkConnectionState()
            : base(nameof(DisconnectedFromServerForkConnectionState))
        {
        }

        public override void Enter()
        {
            base.Enter();

            if (Context.CIdMainConnectionManager.IsReady)
            {
                Transition.MoveToWaitForCloudAccountsState();
            }
            else
            {
                Transition.MoveToAllConnectionsDisconnectedState();
            }
        }
    }
}
