/*
 * Holds the state where the trading server is authenticated but the CId main connection is not yet
 * ready, waiting for either side to change. CId becoming ready moves to the all-ready state, and
 * the server losing readiness moves to the all-disconnected state.
 */
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public class AuthenticatedToServerState : ConnectionStateBase
    {
        public AuthenticatedToServerState()
            : base(nameof(AuthenticatedToServerState))
        {
        }

        public override void Enter()
        {
            base.Enter();

            Context.ServerConnectionManager.NotReady += HandleServerConnectionManagerIsNotReady;

            // Checks readiness right after subscribing, so a NotReady raised before Enter is not
            // missed.
            if (!Context.ServerConnectionManager.IsReady)
            {
                HandleServerConnectionManagerIsNotReady();
            }
        }

        private void HandleServerConnectionManagerIsNotReady()
        {
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        protected override void OnCIdConnectionReady()
        {
            base.OnCIdConnectionReady();

            Transition.MoveToAllConnectionsReadyState();
        }

        public override void Exit()
        {
            Context.ServerConnectionManager.NotReady -= HandleServerConnectionManagerIsNotReady;

            base.Exit();
        }
    }
}
