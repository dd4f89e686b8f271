/*
 * Shows withdrawal outcomes as modal message boxes through the dialog service. Each box has a
 * single OK button and is shown without a cancellation token. The success box uses fixed strings,
 * while the failure box embeds the description of the error passed in.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [Export(InstanceKind.Single, "FundsManagement", typeof(IFundsManagementWithdrawalNotificationService))]
    public class FundsManagementWithdrawalNotificationService : IFundsManagementWithdrawalNotificationService
    {
        private readonly IDialogService _dialogService;

        public FundsManagementWithdrawalNotificationService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public async Task ShowSuccessNotification()
        {
            // The returned task completes when the dialog service's task completes, so callers
            // that await it wait for that dialog call.
            await _dialogService.ShowMessageBoxAsync(MobileStrings.FundsManagement_Withdrawal_SuccessTitle,
                MobileStrings.FundsManagement_Withdrawal_SuccessDescription, MobileStrings.OK, PublicCancellationToken.None);
        }

        /// <summary>
        /// error must not be null because its Description is read while building the text; a null
        /// Description leaves the placeholder empty.
        /// </summary>
        public async Task ShowFailNotification(Error error)
        {
            await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                String.Format(MobileStrings.FundsManagement_Withdrawal_ErrorDescription_0, error.Description), MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
