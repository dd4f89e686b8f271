/*
 * A state that sends pending referral data over the connection, if the referral service reports
 * any. It then moves on to obtaining GUI settings and passes along the authentication response it
 * received from the authenticate state.
 */
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AttachReferralAccountState))]
    public class AttachReferralAccountState : CIdAuthenticationStateBase
    {
        private readonly object _authResponse;
        private readonly ICreateReferralService _createReferralService;
        /// <summary>
        /// Set by Exit so that an Enter still awaiting the referral request does not request a move
        /// after the machine has left this state.
        /// </summary>
        private bool _madeExit;

        public AttachReferralAccountState(ICIdAuthenticationStateContext context, object authResponse, ICreateReferralService createReferralService) : base(context)
        {
            _authResponse = authResponse;
            _createReferralService = createReferralService;
        }

        /// <summary>
        /// Awaits the referral request only when data is pending. Otherwise it requests the next
        /// state synchronously within Enter.
        /// </summary>
        public override async void Enter()
        {
            base.Enter();

            if (_createReferralService.HasPendingData)
            {
                // The await returns control to the caller of Enter, so Exit may run before this
                // line completes.
                await _createReferralService.SendRequest(Connection);
            }

            // Skips the move if the state was exited during the await, for example by a move to
            // another state.
            if (!_madeExit)
            {
                MoveToNextState();
            }
        }

        public override void Exit()
        {
            base.Exit();
            _madeExit = true;
        }

        private void MoveToNextState()
        {
            Transition.MoveToObtainGuiSettingsState(_authResponse);
        }
    }
}
