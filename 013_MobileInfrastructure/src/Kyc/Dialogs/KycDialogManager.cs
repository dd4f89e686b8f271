/*
 * Shows a dialog when the user's KYC profile status is validated, submitted or rejected. At
 * construction it subscribes to the status provider's Changed event. If the provider reports a
 * status that differs from the stored one, it also shows the dialog for the current status and
 * stores that status, so the same status is not shown again on a later construction. Later changes
 * arrive through Changed, and by then the provider has already stored the new status itself. After
 * the submitted dialog, an activate account screen on top of the navigation is closed.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    [Export(InstanceKind.Single, typeof(IKycDialogManager))]
    public class KycDialogManager : IKycDialogManager, IDisposable
    {
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;
        private readonly INavigationService _navigationService;
        private readonly IKycDialogService _profileDialogService;
        private readonly ITopViewModelService _topViewModelService;

        public KycDialogManager(IKycProfileStatusProvider kycProfileStatusProvider,
            IKycDialogService profileDialogService,
            ITopViewModelService topViewModelService,
            INavigationService navigationService)
        {
            _kycProfileStatusProvider = kycProfileStatusProvider;
            _profileDialogService = profileDialogService;
            _topViewModelService = topViewModelService;
            _navigationService = navigationService;

            _kycProfileStatusProvider.Changed += TryShowDialog;
            ShowDialogAndPersistStatusIfNeeded();
        }

        private Status KycProfileStatus => _kycProfileStatusProvider.Status;

        private void ShowDialogAndPersistStatusIfNeeded()
        {
            if (!_kycProfileStatusProvider.IsStatusChanged)
            {
                return;
            }

            TryShowDialog();
            // Runs right after TryShowDialog returns. Because TryShowDialog is async void, the
            // store does not wait for the dialog to close.
            _kycProfileStatusProvider.StoreStatus();
        }

        /// <summary>
        /// Callers cannot await this method. Any exception thrown after its first await, including
        /// the default branch, is not passed back to the caller.
        /// </summary>
        private async void TryShowDialog()
        {
            // Status throws while the provider is not ready, so this check must come before the
            // switch.
            if (_kycProfileStatusProvider.IsNotReady())
            {
                return;
            }

            switch (KycProfileStatus)
            {
                case Status.Validated:
                    await _profileDialogService.ShowProfileValidatedDialogAsync();
                    break;
                case Status.Submitted:
                    await _profileDialogService.ShowProfileSubmittedDialogAsync();
                    // Runs only after the submitted dialog's task completes.
                    TryToCloseActivateAccountViewModel();
                    break;
                case Status.Rejected:
                    await _profileDialogService.ShowProfileRejectedDialogAsync();
                    break;
                // Draft and RevisionRequired show nothing. Any other unlisted status throws.
                case Status.Draft:
                case Status.RevisionRequired:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(KycProfileStatus), KycProfileStatus, null);
            }
        }

        private void TryToCloseActivateAccountViewModel()
        {
            var activateAccountViewModel = _topViewModelService.ViewModelInstance as IActivateAccountViewModel;
            if (activateAccountViewModel != null)
            {
                _navigationService.Close(activateAccountViewModel);
            }
        }

        public void Dispose()
        {
            _kycProfileStatusProvider.Changed -= TryShowDialog;
        }
    }
}
