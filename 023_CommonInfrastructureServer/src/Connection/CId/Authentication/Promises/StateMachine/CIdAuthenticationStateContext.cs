/*
 * Mutable holder that the state machine fills in Run: the connection, the cancellation token, the
 * request, and then the transition, which is created from this same context.
 */
using Common.Domain.CId;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    internal class CIdAuthenticationStateContext : ICIdAuthenticationStateContext
    {
        public ICIdConnection Connection { get; set; }
        public ICIdAuthenticationTransition Transition { get; set; }

        public IPublicCancellationToken CancellationToken { get; set; }
        public object AuthenticationRequest { get; set; }
    }
}
