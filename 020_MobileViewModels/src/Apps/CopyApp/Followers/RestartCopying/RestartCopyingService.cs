/*
 * Restarts copying for a follower after checking funds, or steers the user toward adding funds.
 * RestartCopyingAsync returns silently when the strategy provider is disabled. It then awaits the
 * follower's equity and the minimum investment, treating a missing value as zero. A demo account
 * whose equity plus account balance is below the minimum gets an insufficient-funds error.
 * Otherwise, a restart is requested only when equity alone exceeds the minimum, and the result
 * becomes a success or error popup. In the remaining case, a confirmation dialog offers to add
 * funds and, if accepted, pushes the add-funds screen.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying.Notifications;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Common.Domain.Account;
using Common.Infrastructure;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRestartCopyingService))]
    public class RestartCopyingService : IRestartCopyingService
    {
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IDialogService _dialogService;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IMinInvestmentService _minInvestmentService;
        private readonly INavigationService _navigationService;
        private readonly IRestartCopyingNotificationFactory _restartCopyingNotificationFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public RestartCopyingService(
                       ICopyingManagementService copyingManagementService,
                       ITradingAccountInfo tradingAccountInfo,
                       IDialogService dialogService,
                       IRestartCopyingNotificationFactory restartCopyingNotificationFactory,
                       INavigationService navigationService,
                       IMinInvestmentService minInvestmentService,
                       IFollowerEquityProvider followerEquityProvider)
        {
            _copyingManagementService = copyingManagementService;
            _dialogService = dialogService;
            _restartCopyingNotificationFactory = restartCopyingNotificationFactory;
            _navigationService = navigationService;
            _minInvestmentService = minInvestmentService;
            _followerEquityProvider = followerEquityProvider;
            _tradingAccountInfo = tradingAccountInfo;
        }

        public async Task RestartCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            if (follower.StrategyProvider.Status == StrategyProviderStatus.Disabled)
                return;

            // GetValueOrDefault turns a null equity into 0, which then fails the equity check
            // below and leads to the add-funds dialog.
            var equity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, cancellationToken)).GetValueOrDefault();
            // The balance is added here, but only the demo check uses this sum. The restart
            // decision looks at equity alone.
            var availableFunds = equity + _tradingAccountInfo.Balance;
            var minInvestment = (await _minInvestmentService.CalculateMinInvestment(follower, cancellationToken)).GetValueOrDefault();
            // Example: equity 50, balance 100 and minimum 120 give available funds of 150, so
            // funds are not insufficient. Equity 50 is not above 120, though, so the add-funds
            // dialog is shown.
            var isInsufficientFunds = availableFunds < minInvestment;
            var isDemoAccount = _tradingAccountInfo.Type == EnvironmentType.Demo;

            // On a non-demo account, insufficient funds do not stop the flow here, and it
            // continues to the equity check.
            if (isDemoAccount && isInsufficientFunds)
            {
                ShowInsufficientFundsDialog();
                return;
            }

            // The comparison is strict, so equity equal to the minimum investment goes to the
            // add-funds branch, not to a restart.
            if (equity > minInvestment)
            {
                var restartCopyingResult = await _copyingManagementService.RestartCopyingAsync(follower, cancellationToken);

                // A successful result shows the success popup naming the strategy provider.
                // Otherwise, the description of the result's Error becomes the error popup text.
                if (restartCopyingResult.Succeed)
                    ShowCopyingSuccessfullyStartedNotification(follower);
                else
                    ShowCopyNotStartedNotification(restartCopyingResult.Error.Description);
            }
            else
            {
                // Unlike the service calls above, the dialog does not receive the caller's
                // cancellation token; it is shown with PublicCancellationToken.None.
                bool addingFundsDecision = await ShowAddFundsConfirmationDialog();

                // The add-funds screen receives the whole follower object in its parameter, not
                // just an id.
                if (addingFundsDecision)
                    _navigationService.Push(typeof(AddFundsViewModel), new AddFundsViewModelParameter {Follower         = follower});
            }
        }

        private async Task<bool> ShowAddFundsConfirmationDialog()
        {
            // The dialog result is reduced to a bool with SucceededWith(true). Navigation happens
            // only when this gives true.
            return (await _dialogService.ShowConfirmationAsync(
                                            MobileStrings.NotEnoughFunds,
                                            MobileStrings.Copy_DoYouWantToAddFunds,
                                            MobileStrings.AddFunds,
                                            MobileStrings.Cancel,
                                            PublicCancellationToken.None))
                                            .SucceededWith(true);
        }

        private void ShowCopyNotStartedNotification(string errorDescription)
        {
            var notification = _restartCopyingNotificationFactory.CreateCannotRestartCopyingNotification(errorDescription);
            notification.Show();
        }

        private void ShowCopyingSuccessfullyStartedNotification(IFollower follower)
        {
            var notification = _restartCopyingNotificationFactory.CreateCopyingRestartedNotification(follower);
            notification.Show();
        }

        private void ShowInsufficientFundsDialog()
        {
            var notification = _restartCopyingNotificationFactory.CreateInsufficientFundsToRestartCopyingNotification();
            notification.Show();
        }
    }
}
