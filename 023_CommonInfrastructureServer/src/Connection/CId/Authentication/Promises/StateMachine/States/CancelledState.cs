/*
 * A final state for a cancelled run. It reports neither an error nor an authentication response.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(global::Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.CancelledState))]
    public class CancelledState : CIdAuthenticationStateBase, IFinalState
    {
        public CancelledState(ICIdAuthenticationStateContext context) : base(context)
        {
        }

        /// <summary>
        /// A null error together with a null response is what sets cancellation apart from
        /// DoneState and ErrorState.
        /// </summary>
        public Error GetError()
        {
            return null;
        }

        public object GetAuthResponse()
        {
            return null;
        }
    }
}
