/*
 * Context shared by the authentication states. It holds the connection, the transition used to
 * switch states, the cancellation token, and the request, which is typed only as object.
 */
using Common.Domain.CId;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;

public interface ICIdAuthenticationStateContext
{
    ICIdConnection Connection { get; }
    ICIdAuthenticationTransition Transition { get; }
    IPublicCancellationToken CancellationToken { get; }
    object AuthenticationRequest { get; }
}
