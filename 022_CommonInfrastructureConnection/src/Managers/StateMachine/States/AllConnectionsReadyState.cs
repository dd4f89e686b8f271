/*
 * Adds two exits to the hub-authenticated behaviour of its base: the server manager's NotReady
 * event and the CId not-ready hook. The next state is picked by which connection is still usable.
 */
using Common.Domain.Repositories.Account;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public class AllConnectionsReadyState : AuthenticatedToHubStateBase
    {
        public AllConnectionsReadyState(ICloudCredentialsRepository cloudCredentialsRepository) : base("AllConnectionsReadyState", cloudCredentialsRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();
            Context.ServerConnectionManager.NotReady += OnServerConnectionBecameNotReady;
        }

        private void OnServerConnectionBecameNotReady()
        {
            Transition.MoveToDisconnectedFromServerForkState();
        }

        public override void Exit()
        {
            Context.ServerConnectionManager.NotReady -= OnServerConnectionBecameNotReady;
            base.Exit();
        }

        protected override void OnCIdConnectionNotReady()
        {
            // If only the CId side dropped and the server is still Authenticated, the server
            // session is kept in AuthenticatedToServerState. Otherwise the machine goes back to
            // fully disconnected.
            if (Context.ServerConnectionManager.State == Domain.Connection.ConnectionState.Authenticated)
            {
                Transition.MoveToAuthenticatedToServerState();
                return;
            }
            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
