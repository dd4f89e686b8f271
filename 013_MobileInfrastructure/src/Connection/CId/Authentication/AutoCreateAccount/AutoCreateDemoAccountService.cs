/*
 * Creates a default linked demo account and then logs into it, exposing both steps as a single
 * cancellable promise.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Infrastructure.Extensions;
using Core.Framework.Extension.Cancellation;
using System.Threading;

namespace Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount
{
	/// <summary>
	/// PerDependency gives each consumer its own instance.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IAutoCreateDemoAccountService))]
	public class AutoCreateDemoAccountService : IAutoCreateDemoAccountService
	{
        private readonly IConnectionManager _connectionManager;

        private readonly IFactory<CancellationToken, ICreateDefaultLinkedDemoAccountPromise>
			_createDemoAccountActionFactory;

		public AutoCreateDemoAccountService(IFactory<CancellationToken, ICreateDefaultLinkedDemoAccountPromise> createDemoAccountActionFactory, 
			IConnectionManager connectionManager)
		{
			_createDemoAccountActionFactory = createDemoAccountActionFactory;
		    _connectionManager = connectionManager;
		}

		public IPromise<AuthenticationActionResult> CreateAndLogIn(IPublicCancellationToken publicCancellationToken)
		{
		    // The result promise takes the public token, while the creation action gets its
		    // System.Threading token.
		    var result = new Promise<AuthenticationActionResult>(publicCancellationToken);

		    // A creation failure completes the result with that failure; on success the login
		    // runs, and its failure or its AuthenticationActionResult completes the result.
		    _createDemoAccountActionFactory.Create(publicCancellationToken.SystemThreadingToken)
                .OnFailureComplete(result)
                .OnSuccessContinueWith(LoginToCreatedAccount)
                .OnFailureComplete(result)
                .OnSuccess(result.RaiseCompleted);

			return result;
		}

		private IPromise<AuthenticationActionResult> LoginToCreatedAccount(AuthenticationActionResult result)
		{
		    // Logs in with the credentials returned by account creation, marked as an automatic
		    // login.
		    return _connectionManager.LoginToServer(result.Credentials, AuthenticationMethod.Auto);
		}
	}
}
