/*
 * Handles a successful automatic account creation, given the state transition, the resulting
 * credentials and the pending authentication result promise.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public interface IAutoCreateAccountSuccessHandleStrategyService
    {
        void Handle(IConnectionStateTransition transition, ITraderCredentials resultCredentials, Promise<AuthenticationActionResult> promise);
    }
}
