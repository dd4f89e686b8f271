/*
 * Automatically creates a trading account for one environment and completes with an
 * AuthenticationActionResult. The constructor subscribes TryCreateAccount to three readiness
 * signals. The derived constructor then calls GetParametersAndExecute, which fetches the default
 * currency and limited-risk flag. Whichever comes last (the parameters, the connection, the GUI
 * settings or the controller becoming ready) passes the gate, and the derived CreateAccount runs
 * once. The controller's Succeeded or Failed event then completes the promise, and Cleanup removes
 * every subscription.
 */
using System;
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Common.Infrastructure.Services;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using AccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public abstract class CreateAccountPromiseBase<TSection> : Promise<AuthenticationActionResult>
        where TSection : ISettingsSection
    {
        private const string InvalidCurrencyErrorCode = "CH_DEPOSIT_CURRENCY_INVALID";
        
        /// <summary>
        /// A static field in a generic class exists once per closed type, so each TSection gets its
        /// own logger. It is named with the type argument, e.g.
        /// CreateAccountPromiseBase&lt;Core.GuiSettings.Model.AccountCreation.CreateDemoAccountSettingsSection&gt;.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger($"{nameof(CreateAccountPromiseBase<TSection>)}<{typeof(TSection)}>");
        
        private readonly ICIdMainConnectionStatusProvider _cIdConnectionManager;
        private readonly ICreateDefaultLinkedAccountParamsProvider _defaultLinkedAccountParamsProvider;
        private readonly EnvironmentType _environmentType;
        private readonly CancellationToken _cancellationToken;
        private readonly ICreateAccountController _createAccountController;
        private readonly IGuiSettings<TSection> _guiSettings;
        /// <summary>
        /// Null until the parameters provider succeeds. While it is null, TryCreateAccount returns
        /// at once, so ready events that fire earlier do nothing.
        /// </summary>
        private CreateDefaultLinkedAccountParams _parameters;

        protected abstract void CreateAccount(CreateDefaultLinkedAccountParams parameters, TSection guiSettingsSection);

        [Obsolete("Use async await instead")]
        protected CreateAccountPromiseBase(EnvironmentType environmentType, CancellationToken cancellationToken, 
            ICreateAccountController createAccountController, IGuiSettings<TSection> guiSettings, 
            ICIdMainConnectionStatusProvider cIdConnectionManager, ICreateDefaultLinkedAccountParamsProvider defaultLinkedAccountParamsProvider) : 
            base(cancellationToken)
        {
            _environmentType = environmentType;
            _cancellationToken = cancellationToken;
            _createAccountController = createAccountController;
            _guiSettings = guiSettings;
            _cIdConnectionManager = cIdConnectionManager;
            _defaultLinkedAccountParamsProvider = defaultLinkedAccountParamsProvider;

            // Succeeded and Failed stay subscribed until Cleanup, while the three ready handlers
            // are removed as soon as account creation starts.
            _createAccountController.Succeeded += OnSucceeded;
            _createAccountController.Failed += OnFailed;
            _createAccountController.Ready += TryCreateAccount;
            _cIdConnectionManager.IsReadyChanged += TryCreateAccount;
            _guiSettings.Ready += TryCreateAccount;
        }

        /// <summary>
        /// Derived constructors call this after storing their own controller field, so
        /// CreateAccount cannot run before that field is set, even if everything is already ready.
        /// If the provider fails, the promise completes with Unknown and no account creation is
        /// attempted.
        /// </summary>
        protected void GetParametersAndExecute()
        {
            _defaultLinkedAccountParamsProvider.CreateForAccount(_environmentType, _cancellationToken)
                .OnSuccess(OnAccountParametersReceived)
                .OnFailure(result => RaiseUnknownResult());
        }
        
        private void OnAccountParametersReceived(CreateDefaultLinkedAccountPromiseResult result)
        {
            _parameters = result.Params;
            TryCreateAccount();    
        }

        private void TryCreateAccount()
        {
            // All four conditions must hold. Each ready event re-enters here, so the order in
            // which they become true does not matter.
            if (_parameters == null || 
                _cIdConnectionManager.IsNotReady() || 
                _guiSettings.IsNotReady() ||
                _createAccountController.IsNotReady())
            {
                return;
            }
            
            // Removing the ready handlers before creating means a later ready event cannot start a
            // second creation.
            UnsubscribeFromReadyChanged();
            
            CreateAccount(_parameters, _guiSettings.Section);
        }

        private void Unsubscribe()
        {
            _createAccountController.Succeeded -= OnSucceeded;
            _createAccountController.Failed -= OnFailed;
            _createAccountController.Ready -= TryCreateAccount;
            _cIdConnectionManager.IsReadyChanged -= TryCreateAccount;
            _guiSettings.Ready -= TryCreateAccount;
        }

        private void UnsubscribeFromReadyChanged()
        {
            _createAccountController.Ready -= TryCreateAccount;
            _cIdConnectionManager.IsReadyChanged -= TryCreateAccount;
            _guiSettings.Ready -= TryCreateAccount;
        }
        
        private void OnSucceeded(AccountCreatedArgs accountCreatedArgs)
        {
            RaiseCompleted(new AuthenticationActionResult(accountCreatedArgs.Credentials));
        }

        private void RaiseUnknownResult()
        {
            _logger.Warn("Failed to get default linked account parameters");
            RaiseCompleted(AuthenticationActionResult.Unknown);
        }

        private void RaiseFailedResult(string errorCode)
        {
            // Only the exact code CH_DEPOSIT_CURRENCY_INVALID maps to DepositCurrencyInvalid; any
            // other code, including null, yields Unknown.
            _logger.Warn($"Failed to create account. ErrorCode: {errorCode}");
            RaiseCompleted(
                errorCode == InvalidCurrencyErrorCode
                    ? AuthenticationActionResult.DepositCurrencyInvalid
                    : AuthenticationActionResult.Unknown);
        }

        private void OnFailed(string errorCode)
        {
            RaiseFailedResult(errorCode);
        }

        /// <summary>
        /// Both and Hedging map to Hedging. An unrecognised value is handled by the helper, which
        /// falls back to Hedging.
        /// </summary>
        protected AccountArrangementType GetAccountArrangementType(AccountType accountType)
        {
            switch (accountType)
            {
                case AccountType.Both:
                case AccountType.Hedging:
                    return AccountArrangementType.Hedging;
                case AccountType.Netting:
                    return AccountArrangementType.Netting;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(accountType, AccountArrangementType.Hedging, nameof(CreateAccountPromiseBase<TSection>));
            }
        }

        protected override void Cleanup()
        {
            // Removes every handler the constructor added, including the ready handlers if
            // creation never started.
            Unsubscribe();
            
            base.Cleanup();
        }
    }
}
