/*
 * A final state for a successful run. It holds the authentication response passed in from the GUI
 * settings step and reports no error.
 */
using Common.Domain.Connection;
using Common.Infrastructure.Server;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.DoneState))]
    public class DoneState : CIdAuthenticationStateBase, IFinalState
    {
        private readonly object _authResponse;

        public DoneState(ICIdAuthenticationStateContext context, object authResponse) : base(context)
        {
            _authResponse = authResponse;
        }

        public Error GetError()
        {
            return null;
        }

        /// <summary>
        /// Returns the response from the authenticate state as it was passed through the referral
        /// and GUI settings states.
        /// </summary>
        public object GetAuthResponse()
        {
            return _authResponse;
        }
    }
}
