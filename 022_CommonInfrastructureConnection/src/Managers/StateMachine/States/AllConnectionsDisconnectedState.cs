/*
 * Starting and fully disconnected state. While current, it watches the CId main connection status
 * and moves to the trading account check state once that status is Authenticated.
 */
using Common.Domain.CId;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public class AllConnectionsDisconnectedState : ConnectionStateBase
    {
        public AllConnectionsDisconnectedState() : base("AllConnectionsDisconnectedState")
        {
        }

        public override void Enter()
        {
            base.Enter();
            Context.CIdMainConnectionManager.Status.Invalidated += OnCIdConnectionStatusInvalidated;
        }

        public override void Exit()
        {
            Context.CIdMainConnectionManager.Status.Invalidated -= OnCIdConnectionStatusInvalidated;
            base.Exit();
        }

        private void OnCIdConnectionStatusInvalidated()
        {
            var cIdMainConnectionStatus = Context.CIdMainConnectionManager.Status.Value.State;
            // Only the Authenticated value causes a move. Any other CId state leaves the machine
            // here until the next invalidation.
            if (cIdMainConnectionStatus == CIdMainConnectionState.Authenticated)
            {
                OnCIdConnectionAuthenticated();
            }
        }

        private void OnCIdConnectionAuthenticated()
        {
            Transition.MoveToCheckTradingAccountState();
        }
    }
}
