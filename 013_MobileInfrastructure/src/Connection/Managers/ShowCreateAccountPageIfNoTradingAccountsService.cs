/*
 * Shows or hides the dialog for creating a first account in an external browser, depending on
 * whether the user has any trading accounts. GUI settings or agreements becoming ready, a change
 * of the credentials list, the app coming to the foreground and an agreement being confirmed all
 * restart one singular async operation. That operation waits for the repositories to be ready
 * before it decides. Signing out hides the dialog directly without running the operation, and the
 * operation is also started once at construction.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Common.Domain.Repositories.Account;
using Core.GuiSettings.Model.PELLARO;
using Mobile.Domain.AgreementConfirmation;
using Mobile.ViewModels.Dialogs;

namespace Mobile.Infrastructure.Connection.Managers
{
    /// <summary>
    /// Note. There are additional implementations for ELRONEX. <see cref="Mobile.Infrastructure.Connection.Managers.Elronex.ElronexShowCreateAccountPageIfNoTradingAccountsService"/>.
    /// Special care is needed if anything is changed.
    /// </summary>
    public sealed class ShowCreateAccountPageIfNoTradingAccountsService : IShowCreateAccountPageIfNoTradingAccountsService
    {
        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
        private readonly ICreateFirstAccountInExternalBrowserDialogService _createFirstAccountInExternalBrowserDialogService;
        private readonly Mobile.Infrastructure.Application.States.IForegroundApplicationState _foregroundApplicationState;
        private readonly IGuiSettings<PELLAROSettingsSection> _guiSettings;
        private readonly ISingularAsyncOperation _openRegistrationWebUrlIfNeededOperation;

        public ShowCreateAccountPageIfNoTradingAccountsService(ICloudCredentialsRepository cloudCredentialsRepository, IGuiSettings<PELLAROSettingsSection> guiSettings,
                                                               Mobile.Infrastructure.Application.States.IForegroundApplicationState foregroundApplicationState,
                                                               ISingularAsyncOperationFactory singularAsyncOperationFactory,
                                                               ICreateFirstAccountInExternalBrowserDialogService createFirstAccountInExternalBrowserDialogService, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
                                                               IAgreementConfirmationRepository agreementConfirmationRepository)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _guiSettings = guiSettings;
            _foregroundApplicationState = foregroundApplicationState;
            _createFirstAccountInExternalBrowserDialogService = createFirstAccountInExternalBrowserDialogService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _agreementConfirmationRepository = agreementConfirmationRepository;

            // This one operation object is created here and reused by every trigger through Start;
            // it is disposed in Dispose.
            _openRegistrationWebUrlIfNeededOperation = singularAsyncOperationFactory.Create(OpenRegistrationWebUrlIfNeededOperation);

            _guiSettings.IsReadyChanged += RestartOperation;
            _cIdMainConnectionStatusProvider.SignedOut += OnSignedOut;
            _cloudCredentialsRepository.Credentials.Changed += RestartOperation;
            _foregroundApplicationState.Activated += RestartOperation;
            _agreementConfirmationRepository.IsReadyChanged += RestartOperation;
            _agreementConfirmationRepository.Confirmed += RestartOperation;
            RestartOperation();
        }

        /// <summary>
        /// Hiding on sign-out does not depend on the GUI settings method or on pending agreements.
        /// </summary>
        private void OnSignedOut() => _createFirstAccountInExternalBrowserDialogService.HideDialog();

        private async Task OpenRegistrationWebUrlIfNeededOperation(Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // Agreements are checked first. While any agreement still awaits confirmation, the
            // operation returns without showing or hiding the dialog, and the Confirmed event
            // restarts it later.
            await _agreementConfirmationRepository.ReadyAsync(cancellationToken);
            if (_agreementConfirmationRepository.GetAgreementsForConfirmation().Any())
            {
                return;
            }

            // Credentials and GUI settings must both be ready before the decision. The two waits
            // run one after the other, and each receives the operation's cancellation token.
            await _cloudCredentialsRepository.ReadyAsync(cancellationToken);
            await _guiSettings.ReadyAsync(cancellationToken);
            // Only the ExternalBrowser creation method touches the dialog; for any other method
            // the operation ends without changing it.
            if (_guiSettings.Section.FirstAccountCreationMethod == FirstAccountCreationMethod.ExternalBrowser)
            {
                // Example: with no credentials the dialog is shown. When an account is later
                // added, Credentials.Changed restarts the operation, which now finds one
                // credential and hides the dialog.
                if (_cloudCredentialsRepository.Credentials.Any())
                {
                    _createFirstAccountInExternalBrowserDialogService.HideDialog();
                }
                else
                {
                    _createFirstAccountInExternalBrowserDialogService.ShowDialog();
                }
            }
        }

        private void RestartOperation() => _openRegistrationWebUrlIfNeededOperation.Start();

        /// <summary>
        /// Removes every handler added in the constructor before disposing the operation, so no
        /// trigger can start it afterwards.
        /// </summary>
        public void Dispose()
        {
            _guiSettings.IsReadyChanged -= RestartOperation;
            _cloudCredentialsRepository.Credentials.Changed -= RestartOperation;
            _foregroundApplicationState.Activated -= RestartOperation;
            _cIdMainConnectionStatusProvider.SignedOut -= OnSignedOut;
            _agreementConfirmationRepository.IsReadyChanged -= RestartOperation;
            _agreementConfirmationRepository.Confirmed -= RestartOperation;
            _openRegistrationWebUrlIfNeededOperation.Dispose();
        }
    }
}
