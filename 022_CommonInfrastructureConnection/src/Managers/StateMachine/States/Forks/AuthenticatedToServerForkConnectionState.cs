/*
 * Routes a freshly authenticated server connection on entry. It goes to all connections ready if
 * the CId main connection is already ready, and otherwise to the state that waits for CId while
 * staying authenticated.
 */
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Forks
{
    public class AuthenticatedToServerForkConnectionState : ConnectionStateBase
    {
        public AuthenticatedToServerForkConnectionState()
            : base(nameof(AuthenticatedToServerForkConnectionState))
        {
        }

        public override void Enter()
        {
            base.Enter();

            if (Context.CIdMainConnectionManager.IsReady)
            {
                Transition.MoveToAllConnectionsReadyState();
            }
            else
            {
                Transition.MoveToAuthenticatedToServerState();
            }
        }
    }
}
