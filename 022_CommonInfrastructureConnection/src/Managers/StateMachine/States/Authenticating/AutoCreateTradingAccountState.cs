/*
 * Creates a new trading account automatically once the creation service is ready, then hands the
 * outcome to strategy services. Enter subscribes to the service's Ready event and also tries at
 * once, and each attempt is skipped while the service is not ready. On failure the state moves to
 * waiting for cloud accounts and then the error strategy runs. On success the success strategy
 * receives the transition, the new credentials and a fresh promise to carry on. Exit unsubscribes
 * and cancels the token, and losing the CId main connection moves to the all-disconnected state.
 */
using System.Threading;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public class AutoCreateTradingAccountState : AuthenticatedToHubStateBase
    {
        private readonly IAutoCreateAccountErrorHandleStrategyService _autoCreateAccountErrorHandleStrategyService;
        private readonly IAutoCreateAccountSuccessHandleStrategyService _autoCreateAccountSuccessHandleStrategyService;
        private readonly IAutoCreateNewTradingAccountService _autoCreateNewTradingAccountService;

        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;

        public AutoCreateTradingAccountState(
                ICloudCredentialsRepository cloudCredentialsRepository,
                IAutoCreateNewTradingAccountService autoCreateNewTradingAccountService,
                IAutoCreateAccountErrorHandleStrategyService autoCreateAccountErrorHandleStrategyService,
                ICancellationTokenSourceFactory cancellationTokenSourceFactory,
                IAutoCreateAccountSuccessHandleStrategyService autoCreateAccountSuccessHandleStrategyService
            )
            : base(nameof(AutoCreateTradingAccountState), cloudCredentialsRepository)
        {
            _autoCreateNewTradingAccountService = autoCreateNewTradingAccountService;
            _autoCreateAccountErrorHandleStrategyService = autoCreateAccountErrorHandleStrategyService;
            _autoCreateAccountSuccessHandleStrategyService = autoCreateAccountSuccessHandleStrategyService;
            // The token source is created once per state object. Exit cancels it, so a creation
            // still running when the state is left is cancelled, and the token stays cancelled
            // afterwards.
            _cancellationTokenSource = cancellationTokenSourceFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public override void Exit()
        {
            _autoCreateNewTradingAccountService.Ready -= CreateAccountIfPossible;
            _cancellationTokenSource.Cancel();

            base.Exit();
        }

        public override void Enter()
        {
            base.Enter();

            _autoCreateNewTradingAccountService.Ready += CreateAccountIfPossible;
            // Trying immediately covers a service that is already ready. Otherwise the Ready
            // subscription above triggers the attempt later.
            CreateAccountIfPossible();
        }

        private void CreateAccountIfPossible()
        {
            if (!_autoCreateNewTradingAccountService.IsReady)
            {
                return;
            }

            _autoCreateNewTradingAccountService.CreateAccount(_cancellationToken)
                .OnSuccess(OnAccountCreated)
                .OnFailure(OnFailedToCreatedAccount);
        }

        private void OnFailedToCreatedAccount(AuthenticationActionResult result)
        {
            Transition.MoveToWaitForCloudAccountsState();

            _autoCreateAccountErrorHandleStrategyService.Handle(result);
        }

        private void OnAccountCreated(AuthenticationActionResult result)
        {
            // The promise cannot be cancelled and is not kept here, so its use is left entirely to
            // the success strategy.
            var actionPromise = new Promise<AuthenticationActionResult>(CancellationToken.None);
            _autoCreateAccountSuccessHandleStrategyService.Handle(Transition, result.Credentials, actionPromise);
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();

            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
