/*
 * One authentication state, with hooks for entering and leaving it.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;

public interface ICIdAuthenticationState
{
    void Enter();
    void Exit();
}
