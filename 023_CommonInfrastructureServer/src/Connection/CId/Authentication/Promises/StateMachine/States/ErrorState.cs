/*
 * A final state for a failed run. It holds the Error that led here and reports no authentication
 * response.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ErrorState))]
    public class ErrorState : CIdAuthenticationStateBase, IFinalState
    {
        private readonly Error _error;

        public ErrorState(ICIdAuthenticationStateContext context, Error error)
            : base(context)
        {
            _error = error;
        }

        /// <summary>
        /// The error comes from whichever state requested the move, such as a translated
        /// authentication failure or a HubConnectionError.
        /// </summary>
        public Error GetError()
        {
            return _error;
        }

        public object GetAuthResponse()
        {
            return null;
        }
    }
}
