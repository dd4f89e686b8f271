/*
 * Drives one account-creation request at a time. CreateAccount raises Started, cancels any earlier
 * request's token, and sends the parameters through the service promise. On success it stores the
 * returned auth token under the trader login, translates the account into credentials, logs the
 * result and raises Succeeded. On failure it raises Failed with the server error code. Cancel and
 * Dispose both cancel the current token.
 */
using System;
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Connection.CreateAccount
{
    public abstract partial class CreateTraderAccountController : ReadyStatusWrapper, ICreateAccountController
    {
        private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
        private readonly ICreateTraderAccountService _createTraderAccountService;
        private readonly ICIdTraderAccountToTraderCredentialsTranslator _credentialsTranslator;
        private readonly ICreateAccountLoggerStrategy _loggerStrategy;
        /// <summary>
        /// Stays null until the first CreateAccount and then holds the source for the most recent
        /// request only.
        /// </summary>
        [CanBeNull]
        private CancellationTokenSource _cancellationTokenSource;

        public event Action Started;

        public event Action<string> Failed;

        public event Action<AccountCreatedArgs> Succeeded;

        public void Cancel()
        {
            // Cancels without disposing; the source is disposed on the next CreateAccount or in
            // Dispose.
            _cancellationTokenSource?.Cancel();
        }

        protected void CreateAccount(CreateAccountParameters createAccountParameters,
                                     AccountCreationReason reason)
        {
            Started.Raise();

            // A second call supersedes the first: the earlier request's token is cancelled and its
            // source disposed before a new source is created for this request.
            CancelAndDisposeCancellationTokenSource();
            _cancellationTokenSource = new CancellationTokenSource();

            _createTraderAccountService.CreateAccount(createAccountParameters, _cancellationTokenSource.Token)
                .OnSuccess(result => OnAccountCreated(result, reason))
                .OnFailure(OnFailedToCreateAccount);
        }

        private void OnFailedToCreateAccount(CreateTraderAccountPromiseResult result)
        {
            // When Error is null, Failed is raised with a null code instead of an error string.
            var serverError = result.Error?.ErrorCode;
            Failed.Raise(serverError);
        }

        private void OnAccountCreated(CreateTraderAccountPromiseResult result, AccountCreationReason reason)
        {
            var cIdTraderAccount = result.ICIdTraderAccount;

            // The token is stored before Succeeded is raised, so handlers can already rely on it
            // for this trader login.
            _cIdAuthTokenStorage.SetAuthToken(cIdTraderAccount.TraderLogin, result.AuthToken);

            var traderCredentials = _credentialsTranslator.Translate(cIdTraderAccount);

            _loggerStrategy.LogAccountCreatedSuccessfully(cIdTraderAccount.TraderLogin);

            Succeeded.Raise(new AccountCreatedArgs(traderCredentials, cIdTraderAccount, reason));
        }

        private void CancelAndDisposeCancellationTokenSource()
        {
            _cancellationTokenSource?.CancelAndDispose();
        }

        public override void Dispose()
        {
            // Cancels the token of any pending request before the base class releases its own
            // resources.
            CancelAndDisposeCancellationTokenSource();
            base.Dispose();
        }
    }
}
