using Common.Domain.CId;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    /// <summary>
    /// Single shared factory that holds the transition factory. Each call builds a separate state
    /// machine from the given flag, request, connection and token. The returned machine is idle:
    /// the caller must subscribe to Finished and then call Run.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdAuthenticationStateMachineFactory))]
    public class CIdAuthenticationStateMachineFactory : ICIdAuthenticationStateMachineFactory
    {
        private readonly ICIdAuthenticationTransitionFactory _transitionFactory;

        public CIdAuthenticationStateMachineFactory(ICIdAuthenticationTransitionFactory transitionFactory)
        {
            _transitionFactory = transitionFactory;
        }

        public ICIdAuthenticationStateMachine Create(bool isAuthenticated, object authRequest, ICIdConnection connection, IPublicCancellationToken cancellationToken)
        {
            // A new machine per call, so no state is shared between authentication attempts.
            return new CIdAuthenticationStateMachine(isAuthenticated, authRequest, connection, cancellationToken, _transitionFactory);
        }
    }
}
