/*
 * Creates the transition object bound to one authentication state context.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;

public interface ICIdAuthenticationTransitionFactory
{
    ICIdAuthenticationTransition Create(ICIdAuthenticationStateContext context);
}
