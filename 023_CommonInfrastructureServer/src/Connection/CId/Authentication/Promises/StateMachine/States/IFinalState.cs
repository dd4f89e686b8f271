/*
 * End state of authentication that exposes its error and the auth response.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;

public interface IFinalState : ICIdAuthenticationState
{
    Error GetError();
    object GetAuthResponse();
}
