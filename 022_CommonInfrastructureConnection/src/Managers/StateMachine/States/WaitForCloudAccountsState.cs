/*
 * Waits until the cloud credentials repository is ready and holds at least one account, then moves
 * to automatic cloud account selection. Added items and the repository's readiness change both
 * trigger the same check, so the move happens whichever of the two comes last.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public class WaitForCloudAccountsState : AuthenticatedToHubStateBase
    {
        public WaitForCloudAccountsState(ICloudCredentialsRepository cloudCredentialsRepository)
            : base(nameof(WaitForCloudAccountsState), cloudCredentialsRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();

            // No check runs on entry; the move waits for an ItemsAdded event or a readiness
            // change.
            CloudCredentialsRepository.Credentials.ItemsAdded += OnCloudCredentialsAdded;
        }

        private void OnCloudCredentialsAdded(System.Collections.Generic.IEnumerable<ITraderCredentials> newitems)
        {
            TryToMoveToAutoSelectCloudCredentialsState();
        }

        private void TryToMoveToAutoSelectCloudCredentialsState()
        {
            if (CloudCredentialsRepository.IsReady && CloudCredentialsRepository.Credentials.Any())
            {
                Transition.MoveToAutoSelectCloudCredentialsState();
            }
        }

        protected override void OnCloudCredentialsRepositoryIsReadyChanged()
        {
            base.OnCloudCredentialsRepositoryIsReadyChanged();

            TryToMoveToAutoSelectCloudCredentialsState();
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();

            // Losing the CId main connection leaves for the all-disconnected state.
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        public override void Exit()
        {
            // Unsubscribes before the base Exit so that no added item triggers a move from a state
            // that has been left.
            CloudCredentialsRepository.Credentials.ItemsAdded -= OnCloudCredentialsAdded;
            base.Exit();
        }
    }
}
