/*
 * Starts copying a strategy from the follower's start-copying screen. On execution it checks that
 * a strategy and an account are present, sends the strategy, amount and selected account to the
 * copying management service, shows a started or not-started notification, and closes the screen.
 * Whether the command can run is re-raised when the view model's errors, the selected account or
 * the strategy context change. A per-command private cancellation token is cancelled on Dispose,
 * so a request still in flight ends without notifications or navigation.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using System;
    using System.Threading.Tasks;
    using Apps.CopyApp.Followers.RestartCopying;
    using Apps.CopyApp.Followers.StartCopying.Notifications;
    using Commands;
    using Common.Domain.Extensions;
    using Common.Domain.Promises;
    using Core.Framework.Extension.Application;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Exceptions;
    using Extensions;
    using Mobile.Domain.Copy.Followers.CopyingManagement;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
    using Navigation;
    using Validation;

    public sealed class StartCopyingCommand : MobileCommandBase, IStartCopyingCommand
    {
        private readonly IAmountVariableValueSource _amountValueSource;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IDevFailService _devFailService;
        /// <summary>
        /// Created once per command; its public token goes to the service, and in this class only
        /// Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly INavigationService _navigationService;
        private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;
        private readonly IStartCopyingViewModel _startCopyingViewModel;
        private readonly IStartCopyingViewModelValidator _startCopyingViewModelValidator;
        private readonly IStrategyContext _strategyContext;

        /// <summary>
        /// Set around the awaited start so repeated taps do nothing while a request is pending;
        /// CanExecuteForMainThread also reads it.
        /// </summary>
        private bool _isCommandExecuting;

        public StartCopyingCommand(
            IStrategyContext strategyContext,
            IAmountVariableValueSource amountValueSource,
            IStartCopyingViewModelValidator startCopyingViewModelValidator,
            ICopyingManagementService copyingManagementService,
            IStartCopyingViewModel startCopyingViewModel,
            INavigationService navigationService,
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IDevFailService devFailService)
            : base(true)
        {
            _strategyContext = strategyContext;
            _amountValueSource = amountValueSource;
            _copyingManagementService = copyingManagementService;
            _startCopyingViewModel = startCopyingViewModel;
            _navigationService = navigationService;
            _startCopyingNotificationsFactory = startCopyingNotificationsFactory;
            _devFailService = devFailService;
            _startCopyingViewModelValidator = startCopyingViewModelValidator;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            // These three events drive RaiseCanExecuteChanged; Dispose removes the same three
            // handlers.
            _startCopyingViewModel.ErrorsChanged += RaiseCanExecuteChanged;
            _startCopyingViewModel.AccountSelectorViewModel.SelectedAccountChanged += RaiseCanExecuteChanged;
            _strategyContext.Updated += RaiseCanExecuteChanged;
        }

        protected override async void ExecuteForMainThread()
        {
            // The method is async void, so a second call can arrive while the first still awaits
            // StartCopying.
            if (_isCommandExecuting)
                return;

            _isCommandExecuting = true;
            await StartCopying();
            _isCommandExecuting = false;
        }

        private async Task StartCopying()
        {
            // If the strategy or the account is missing, the dev-fail service gets a message and
            // nothing is sent.
            if (_strategyContext.Value == null)
            {
                _devFailService.FailIfNeeded("Strategy should not be empty.");
                return;
            }

            if (_startCopyingViewModel.AccountSelectorViewModel.SelectedAccount == null)
            {
                _devFailService.FailIfNeeded("Account should not be empty.");
                return;
            }

            // The suppression scope stays open across the await, the amount reset and the close,
            // and is disposed only after all three.
            using (_startCopyingViewModelValidator.CreateValidationSuppressionScope())
            {
                // The amount is read before the await, so later edits do not change the value
                // sent.
                var amount = _amountValueSource.Value;
                var account = _startCopyingViewModel.AccountSelectorViewModel.SelectedAccount.Account;
                var startCopyingResult = await _copyingManagementService
                    .StartCopyingAsync(_strategyContext.Value, amount, account, _instanceCancellationToken.PublicToken)
                    .HandleCancellation();

                // A canceled token here means Dispose ran while the request was pending, so there
                // is no notification, amount reset or navigation.
                if (_instanceCancellationToken.IsCanceled)
                {
                    _isCommandExecuting = false;
                    return;
                }

                // On success the amount goes back to zero, which makes CanExecuteForMainThread
                // false until a positive amount is entered.
                if (startCopyingResult.NotNull().Succeed)
                {
                    _startCopyingNotificationsFactory.CreateCopyingStartedNotification(_strategyContext.Value).Show();
                    _amountValueSource.SetValue(decimal.Zero);
                }
                else
                    _startCopyingNotificationsFactory
                        .CreateCopyingNotStartedNotification(startCopyingResult.NotNull().Error.Description).Show();

                _navigationService.Close(_startCopyingViewModel);
            }
        }

        /// <summary>
        /// All five must hold; for example, an amount of 0 disables the command even when
        /// everything else is set.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            return !_startCopyingViewModel.HasErrors
                   && _startCopyingViewModel.AccountSelectorViewModel.SelectedAccount != null
                   && !_isCommandExecuting
                   && _amountValueSource.Value > decimal.Zero
                   && _strategyContext.Value != null;
        }

        public override void Dispose()
        {
            _startCopyingViewModel.ErrorsChanged -= RaiseCanExecuteChanged;
            _startCopyingViewModel.AccountSelectorViewModel.SelectedAccountChanged -= RaiseCanExecuteChanged;
            _strategyContext.Updated -= RaiseCanExecuteChanged;
            
            // Cancelling makes a pending StartCopying return at its cancellation check instead of
            // notifying or closing.
            _instanceCancellationToken.Cancel();

            base.Dispose();
        }
    }
}
