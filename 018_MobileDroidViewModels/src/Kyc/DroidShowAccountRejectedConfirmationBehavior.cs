/*
 * Checks whether the user must be told that the account was rejected, and repeats the check
 * whenever the Kyc profile is updated. The decision and the dialog come from
 * ShowAccountRejectedConfirmationInternalBehavior. This class only supplies the repositories and
 * services and runs the check through a singular async operation. That operation is started at
 * construction and after each profile update, and Dispose stops both.
 */
using Common.Domain.Account;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;
using Common.Domain.ProfileManagement;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Dialogs;
using System.Threading.Tasks;
using Common.Domain.Async;
using MvvmCross.Platform;

namespace Mobile.Droid.ViewModels.Kyc
{
    public class DroidShowAccountRejectedConfirmationBehavior : IShowAccountRejectedConfirmationBehavior
    {
        private readonly IDialogService _dialogService;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IProfileRejectedDialogService _profileRejectedDialogService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public DroidShowAccountRejectedConfirmationBehavior(
            IKycProfileRepository kycProfileRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IKycSettingsProvider kycSettingsProvider,
            IDialogService dialogService,
            IProfileRejectedDialogService profileRejectedDialogService)
        {
            _kycProfileRepository = kycProfileRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _dialogService = dialogService;
            _profileRejectedDialogService = profileRejectedDialogService;
            _kycSettingsProvider = kycSettingsProvider;
            // The operation wraps ShowNotificationIfNeeded, and each Start runs it with a
            // cancellation token supplied by the operation.
            _singularAsyncOperation = singularAsyncOperationFactory.Create(ShowNotificationIfNeeded);

            // The handler is attached before the first start, so an update arriving right after
            // construction triggers another run.
            _kycProfileRepository.KycProfile.Updated += RestartOperation;

            // Runs the check once straight away instead of waiting for the first profile update.
            RestartOperation();
        }

        private void RestartOperation()
        {
            _singularAsyncOperation.Start();
        }

        /// <summary>
        /// Forwards every dependency plus the token to the shared static routine. This class keeps
        /// no state of its own about what was shown.
        /// </summary>
        private Task ShowNotificationIfNeeded(IPublicCancellationToken publicCancellationToken)
        {
            return ShowAccountRejectedConfirmationInternalBehavior.ShowNotificationIfNeeded(
                _kycProfileRepository,
                _profileRejectedDialogService,
                _kycSettingsProvider,
                _tradingAccountInfoRepository,
                _dialogService,
                publicCancellationToken);
        }

        /// <summary>
        /// Unsubscribes first, so a profile update cannot start the operation while it is being
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _kycProfileRepository.KycProfile.Updated -= RestartOperation;
            _singularAsyncOperation.Dispose();
        }
    }
}
