/*
 * Offers a deposit when the balance event source reports insufficient funds. The constructor
 * subscribes OnNotEnoughBalance, which lets only one dialog run at a time. If the build enables
 * funds management, an OK/Cancel dialog is shown, and OK navigates to the funds management app on
 * its deposits tab. Dispose removes the subscription.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.Infrastructure.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(INotEnoughMoneyDialogService))]
    public class NotEnoughMoneyDialogService : INotEnoughMoneyDialogService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDialogService _dialogService;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly INotEnoughBalanceEventSource _notEnoughBalanceEventsSource;
        /// <summary>
        /// True while a dialog sequence is running. Events that arrive meanwhile are dropped, not
        /// queued.
        /// </summary>
        private volatile bool _isDialogInProgress;

        public NotEnoughMoneyDialogService(
            INotEnoughBalanceEventSource notEnoughBalanceEventsSource,
            IDialogService dialogService,
            IMultiAppNavigationService multiAppNavigationService, 
            IBuildConfiguration buildConfiguration)
        {
            _notEnoughBalanceEventsSource = notEnoughBalanceEventsSource;
            _dialogService = dialogService;
            _multiAppNavigationService = multiAppNavigationService;
            _buildConfiguration = buildConfiguration;

            _notEnoughBalanceEventsSource.NotEnoughBalance += OnNotEnoughBalance;
        }

        /// <summary>
        /// Async void because this is an event handler. The flag is cleared after the dialog and
        /// any navigation complete.
        /// </summary>
        private async void OnNotEnoughBalance()
        {
            if (_isDialogInProgress)
            {
                return;
            }

            _isDialogInProgress = true;
            await ShowDialogIfNeeded();
            _isDialogInProgress = false;
        }

        private async Task ShowDialogIfNeeded()
        {
            // With funds management disabled, the event is ignored, although the in-progress flag
            // is still set and cleared around this check.
            if (CanShowDialog() == false)
            {
                return;
            }
            DialogResult<DialogButton> dialogResult = await _dialogService.ShowDialogAsync(MobileStrings.NotEnoughMoneyDialogService_DialogTitle, MobileStrings.NotEnoughMoneyDialogService_DialogMessage, MobileStrings.OK, MobileStrings.Cancel);
            // Only the positive button navigates. Cancel or any other dialog outcome leaves the
            // user where they are.
            if (dialogResult.SucceededWith(DialogButton.Positive))
            {
                await _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, new FundsManagementViewModelParameters { DesiredTabKind = FundsManagementTabKind.Deposits }, PublicCancellationToken.None);
            }
        }

        private bool CanShowDialog()
        {
            return _buildConfiguration.IsFundsManagementEnabled;
        }

        public void Dispose()
        {
            _notEnoughBalanceEventsSource.NotEnoughBalance -= OnNotEnoughBalance;
        }
    }
}
