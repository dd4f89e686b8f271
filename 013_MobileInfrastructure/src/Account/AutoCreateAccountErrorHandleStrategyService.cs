/*
 * Handles a failed automatic account creation by ending the CId session and the server connection,
 * returning to the login screen, and showing one of two error dialogs chosen from the failure
 * reason. It is exported as a single instance. The broker check is a bool copied in the
 * constructor, so later changes to the build configuration do not affect it.
 */
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Managers;
using Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.CId;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.LocalizedStrings;
using Common.Domain.Connection;

namespace Mobile.Infrastructure.Account
{
  [Export(InstanceKind.Single, typeof(IAutoCreateAccountErrorHandleStrategyService))]
  public class AutoCreateAccountErrorHandleStrategyService : IAutoCreateAccountErrorHandleStrategyService
  {
    private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
    private readonly IDialogService _dialogService;
    private readonly bool _isElronexBroker;
    private readonly ILoginScreenService _loginScreenService;
    private readonly IServerConnectionManager _serverConnectionManager;

    public AutoCreateAccountErrorHandleStrategyService(
      IDialogService dialogService,
      IElronexBuildConfiguration elronexBuildConfiguration,
      ICIdMainConnectionManager cIdMainConnectionManager, 
      IServerConnectionManager serverConnectionManager,
      ILoginScreenService loginScreenService)
    {
      _dialogService = dialogService;
      _cIdMainConnectionManager = cIdMainConnectionManager;
      _serverConnectionManager = serverConnectionManager;
      _loginScreenService = loginScreenService;

      _isElronexBroker = elronexBuildConfiguration.IsElronexBroker;
    }

    /// <summary>
    /// ELRONEX broker builds do nothing here. Otherwise the CId session is logged out, and the server
    /// connection is closed only after that logout completes. The login screen and the error dialog
    /// are shown without waiting for the logout.
    /// </summary>
    public void Handle(AuthenticationActionResult result)
    {
      if (_isElronexBroker)
      {
        return;
      }
      // The callback ignores promiseResult, so whenever the logout promise completes, the
      // disconnect runs whatever outcome the promise reports.
      _cIdMainConnectionManager.LogOut().OnCompleted(promiseResult =>
      {
        _serverConnectionManager.Disconnect(DisconnectReason.Manually);
      });

      _loginScreenService.ShowLogInScreen();

      // Only DepositCurrencyInvalid selects the specific could-not-create dialog; every other
      // ConnectionFailedResult value falls through to the generic service-unavailable message.
      if (result.ConnectionFailedResult != ConnectionFailedResult.DepositCurrencyInvalid)
      {
        ShowCommonErrorMessage();
      }
      else
      {
        ShowDepositCurrencyInvalidErrorMessage();
      }
    }

    private void ShowCommonErrorMessage()
    {
      // The call's result is discarded and the token is None, so Handle neither waits for the user
      // to dismiss the dialog nor can cancel it.
      _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.ServiceIsNotAvailableAtThisMomentPleaseTryAgainLater, MobileStrings.OK, PublicCancellationToken.None);
    }

    private void ShowDepositCurrencyInvalidErrorMessage()
    {
      _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.CouldNotCreateAccountErrorCode2, MobileStrings.OK, PublicCancellationToken.None);
    }
  }
}
