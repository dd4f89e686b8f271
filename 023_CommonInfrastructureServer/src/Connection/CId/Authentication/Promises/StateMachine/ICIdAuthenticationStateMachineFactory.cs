/*
 * Creates a state machine for one authentication run. Its inputs are whether the connection is
 * already authenticated, the request object, the connection and the cancellation token.
 */
using Common.Domain.CId;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;

public interface ICIdAuthenticationStateMachineFactory
{
    ICIdAuthenticationStateMachine Create(bool isAuthenticated, object authRequest, ICIdConnection connection, IPublicCancellationToken cancellationToken);
}
