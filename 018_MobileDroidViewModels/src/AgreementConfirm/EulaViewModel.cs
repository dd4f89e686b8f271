/*
 * Drives a screen that asks the user to accept the EULA agreement type. One command opens the
 * configured terms link in an external browser. The other confirms the agreement through the
 * repository, then closes the screen only when the repository no longer lists the EULA as awaiting
 * confirmation. For as long as the view model lives, dialogs are postponed through the postpone
 * service. Dispose cancels the private token before it releases the commands and the postponement
 * handle.
 */
using System;
using System.Linq;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    [UsedImplicitly]
    public class EulaViewModel : TabOrScreenViewModel,
        IEulaViewModel
    {
        /// <summary>
        /// Held for the view model's lifetime; disposing it in Dispose ends the dialog postponement
        /// started in the constructor.
        /// </summary>
        [NotNull] private readonly IDisposable _dialogsPostponedOperation;
        [NotNull] private readonly IPrivateCancellationToken _privateCancellationToken;
        /// <summary>
        /// Set while a confirmation is being awaited; the acknowledge command's can-execute
        /// delegate returns false while it is set, so a second confirmation cannot start on top of
        /// the first.
        /// </summary>
        private bool _isInProgress;

        public EulaViewModel(IDialogPostponeService dialogPostponeService,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IBrowserService browserService,
            IAgreementConfirmationRepository agreementConfirmationRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _dialogsPostponedOperation = dialogPostponeService.PostponeDialogs();
            MoreDetailsCommand = new MobileRelayCommand(() => { browserService.OpenExternalBrowser(buildConfiguration.ShareTermsLink); });
            AcknowledgeAndContinueCommand = new MobileRelayCommand(async () =>
                {
                    // When the repository is not ready the command returns without confirming, so
                    // the screen stays open and the user can tap again.
                    if (agreementConfirmationRepository.IsNotReady())
                    {
                        return;
                    }

                    _isInProgress = true;
                    await agreementConfirmationRepository.ConfirmAgreementAsync(AgreementType.CTraderEula,
                        _privateCancellationToken.PublicToken).HandleCancellation();
                    // Success is judged by re-reading the pending agreements rather than by the
                    // confirm call; if the EULA is still listed, the flag is cleared but the
                    // screen stays open.
                    var isEulaConfirmed = IsEulaConfirmed(agreementConfirmationRepository);
                    
                    _isInProgress = false;
                    
                    if (isEulaConfirmed)
                    {
                        navigationService.Close(this);
                    }
                },
                () => !_isInProgress);
        }

        public string AnalyticScreenId { get; } = "Eula";

        [NotNull] public IMobileCommand MoreDetailsCommand { get; }
        [NotNull] public IMobileCommand AcknowledgeAndContinueCommand { get; }

        /// <summary>
        /// True when the EULA agreement type no longer appears among the agreements awaiting
        /// confirmation.
        /// </summary>
        private static bool IsEulaConfirmed(IAgreementConfirmationRepository agreementConfirmationRepository)
        {
            return !agreementConfirmationRepository.GetAgreementsForConfirmation()
                .Contains(AgreementType.CTraderEula);
        }

        public void Dispose()
        {
            // The token is cancelled first, so a confirmation still being awaited sees the
            // cancellation before the commands and the dialog postponement are released.
            _privateCancellationToken.Cancel();
            MoreDetailsCommand.Dispose();
            AcknowledgeAndContinueCommand.Dispose();
            _dialogsPostponedOperation.Dispose();
        }
    }
}
