using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Managers.StateMachine;
using Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Account
{
  [Export(InstanceKind.Single, typeof(IAutoCreateAccountSuccessHandleStrategyService))]
  public class MobileAutoCreateAccountSuccessHandleStrategyService : IAutoCreateAccountSuccessHandleStrategyService
  {
    /// <summary>
    /// After auto-creation succeeds, the connection moves on to receiving the PELLARO authentication
    /// token. The promise is passed along and not resolved here.
    /// </summary>
    public void Handle(IConnectionStateTransition transition, ITraderCredentials resultCredentials, Promise<AuthenticationActionResult> promise)
    {
      transition.MoveToReceivingPellaroAuthenticationTokenState(resultCredentials, promise);
    }
  }
}
