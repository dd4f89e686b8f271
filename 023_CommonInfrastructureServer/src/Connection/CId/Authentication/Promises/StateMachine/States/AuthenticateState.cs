/*
 * Sends the context's authentication request over the connection. On success it moves to the
 * attach referral account state, carrying the server's response. On failure it translates the
 * promise result into an Error and moves to the error state.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Server;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.AuthenticateState))]
    public class AuthenticateState : CIdAuthenticationStateBase
    {
        private readonly ICIdAuthenticationErrorTranslator _errorTranslator;

        public AuthenticateState(ICIdAuthenticationStateContext context, ICIdAuthenticationErrorTranslator errorTranslator)
            : base(context)
        {
            _errorTranslator = errorTranslator;
        }

        public override void Enter()
        {
            base.Enter();
            // The request comes from the shared context, so every authenticate state in one run
            // sends the same request.
            Connection.SendRequestAsPromise(Context.AuthenticationRequest)
                .OnSuccess(OnAuthenticated)
                .OnFailure(OnAuthenticationFailed);
        }

        /// <summary>
        /// The translator decides which Error the user sees based on the failed promise result and
        /// its response.
        /// </summary>
        private void OnAuthenticationFailed(PromiseResultWithResponse promiseResult)
        {
            var error = _errorTranslator.Translate(promiseResult);
            Transition.MoveToErrorState(error);
        }

        /// <summary>
        /// Only result.Response is kept; later states treat it as an opaque object.
        /// </summary>
        private void OnAuthenticated(PromiseResultWithResponse result)
        {
            Transition.MoveToAttachReferralAccountState(result.Response);
        }
    }
}
