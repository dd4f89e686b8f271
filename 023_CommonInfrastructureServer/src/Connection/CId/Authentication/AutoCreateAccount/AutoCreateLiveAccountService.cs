/*
 * Creates a default linked live account and then logs in to the server with the credentials that
 * creation returns, giving the caller one promise that covers both steps. The account-creation
 * promise comes from a factory keyed by the caller's cancellation token, and its success result is
 * handed to the connection manager's login as an automatic login.
 */
using System.Threading;
using Common.ViewModels.Account;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Container;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    [Export(InstanceKind.PerDependency, typeof(Common.ViewModels.Account.IAutoCreateLiveAccountService))]
    public class AutoCreateLiveAccountService : IAutoCreateLiveAccountService
    {
        private readonly IConnectionManager _connectionManager;
        private readonly IFactory<CancellationToken, ICreateDefaultLinkedLiveAccountPromise> _createLiveAccountActionFactory;

        public AutoCreateLiveAccountService(IFactory<CancellationToken, ICreateDefaultLinkedLiveAccountPromise> createLiveAccountActionFactory, IConnectionManager connectionManager)
        {
            _createLiveAccountActionFactory = createLiveAccountActionFactory;
            _connectionManager = connectionManager;
        }

        /// <summary>
        /// Builds the outer promise first and returns it at once, while the chain runs. A failure
        /// from the creation step or from the login step completes that promise. On full success,
        /// the login result, not the creation result, completes it.
        /// </summary>
        public IPromise<AuthenticationActionResult> CreateAndLogIn(CancellationToken cancellationToken)
        {
            var promise = new Promise<AuthenticationActionResult>(cancellationToken);
            _createLiveAccountActionFactory.Create(cancellationToken)
                .OnFailureComplete(promise)
                .OnSuccessContinueWith(LoginToCreatedAccount)
                .OnFailureComplete(promise)
                .OnSuccess(promise.RaiseCompleted);

            return promise;
        }

        /// <summary>
        /// Uses only the Credentials of the creation result and marks the login as automatic.
        /// </summary>
        private IPromise<AuthenticationActionResult> LoginToCreatedAccount(AuthenticationActionResult result)
        {
            return _connectionManager.LoginToServer(result.Credentials, AuthenticationMethod.Auto);
        }
    }
}
