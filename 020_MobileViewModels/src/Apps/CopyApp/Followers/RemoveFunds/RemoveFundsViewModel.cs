/*
 * Runs a screen that withdraws an entered amount from a copy-trading follower's investment.
 * InitializeAsync resolves the follower through a repository item provider. It then builds
 * per-follower value sources for the amount available to remove, equity, currency name and digits,
 * and loads the fee figures. Each change to Amount passes through UpdateFields into a mirrored
 * value source, the command's can-execute state and the calculated fields. A replaced follower or
 * a repository Ready event disposes and rebuilds the per-follower sources, and picking an account
 * can re-point the provider at another follower of the same strategy provider. Dispose unhooks
 * every event and cancels the instance token, so pending awaits return without touching state.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.PopupNotifications;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Analytic.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds.Notifications;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using MvvmCross.Core.ViewModels;
using IAvailableFundsService = Mobile.ViewModels.Services.Copy.IAvailableFundsService;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
	/// <summary>
	/// Registered under the "Copy" key for both the interface and the concrete type, with a
	/// per-dependency instance kind.
	/// </summary>
	[Export(InstanceKind.PerDependency, "Copy", typeof(IRemoveFundsViewModel), typeof(RemoveFundsViewModel))]
	public class RemoveFundsViewModel : PageViewModel<RemoveFundsViewModelParameter>, IRemoveFundsViewModel
	{
		// Constructors

		public RemoveFundsViewModel(
			IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
			IAvailableFundsService availableFundsService,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
			IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
			IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory,
			IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
			IFollowerItemProviderFactory followerItemProviderFactory,
			IFollowerRepository followerRepository,
			IRemoveFundsAmountValidator removeFundsAmountValidator,
			IMainThreadDispatcher mainThreadDispatcher,
			INavigationService navigationService,
			IAvailableToRemoveValueSourceFactory availableToRemoveValueSourceFactory,
			IFollowerFundsManagementService followerFundsManagementService,
			IRemoveFundsNotificationsFactory removeFundsNotificationsFactory,
			IEquityStopLossDeactivationRequiredValueSourceFactory equityStopLossDeactivationRequiredValueSourceFactory,
			IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
			IMoneyFormatter moneyFormatter,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
			IAnalyticService analyticService,
			ISingleStatePopupNotificationFactory popupNotificationFactory,
			IStrategyFollowerDetectionService strategyFollowerDetectionService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			// Starts at zero. UpdateFields is passed as the change callback, so every set of
			// Amount refreshes the dependent state.
			_amount = MobileThreadSafeFields.CreateMutable(this, 0.00m, UpdateFields);
			// Mirror of Amount as a value source, for the stop-loss warning source built in
			// InitializeAsync; it starts at zero like Amount.
			_amountValueSource = new VariableValueSource<decimal>(decimal.Zero, ThreadKind.NotImportant);
			_followerFormattedEquityValueSourceFactory = followerFormattedEquityValueSourceFactory;
			_followerRepository = followerRepository;
			_removeFundsAmountValidator = removeFundsAmountValidator;
			_navigationService = navigationService;
			_autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
			_followerItemProviderFactory = followerItemProviderFactory;
			_strategyProviderTitleViewModelFactory = strategyProviderTitleViewModelFactory;
			_availableFundsService = availableFundsService;
			_followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
			_availableToRemoveValueSourceFactory = availableToRemoveValueSourceFactory;
			_followerFundsManagementService = followerFundsManagementService;
			_removeFundsNotificationsFactory = removeFundsNotificationsFactory;
			_equityStopLossDeactivationRequiredValueSourceFactory = equityStopLossDeactivationRequiredValueSourceFactory;
			_moneyFormatter = moneyFormatter;
			_followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
			_analyticService = analyticService;
			_popupNotificationFactory = popupNotificationFactory;
			_strategyFollowerDetectionService = strategyFollowerDetectionService;

			// Cancelled only in Dispose. The awaited service calls take its public token and check
			// IsCanceled afterwards, so a screen disposed mid-request does nothing more.
			_instanceCancellationToken = privateCancellationTokenFactory.Create();

			// The filter runs FilterAccounts, which lets every account through until the follower
			// provider exists. That is why InitializeAsync raises FilterChanged once the provider
			// is created.
			_accountsFilter = new RepositoryItemsRelayFilter<ICIdTraderAccount>(FilterAccounts);

			AccountSelectorViewModel = accountSelectorItemViewModelFactory.Create(_accountsFilter);
			// Picking an account may switch the screen to that account's follower of the same
			// strategy provider.
			AccountSelectorViewModel.SelectedAccountChanged += TryTakeFollowerFromSelectedAccount;

			// Retried on each follower collection change, because the matching follower can appear
			// after the account was selected.
			_followerRepository.Followers.Changed += TryTakeFollowerFromSelectedAccount;

			_followerRepository.Ready += FollowerRepositoryOnReady;
			_followerFundsManagementService.IsReadyChanged += OnFollowerFundsManagementServiceIsReadyChanged;

			// Calculated fields recompute only when Refresh is called. UpdateFields, the
			// available-to-remove invalidation handler and RefreshFees each refresh the fields
			// that depend on their data.
			_availableToRemoveField = this.CreateCalculatedField(nameof(AvailableToRemove), CalculateAvailableToRemove);
			_performanceFeeStringField = this.CreateCalculatedField(nameof(PerformanceFeeString), CalculatePerformanceFeeString);
			_managementFeeStringField = this.CreateCalculatedField(nameof(ManagementFeeString), CalculateManagementFeeString);
			_isWarningMessageVisibleField = this.CreateCalculatedField(nameof(IsWarningMessageVisible), CalculateIsWarningMessage);
			// Shares CalculateAvailableToRemove, so the string and the decimal always agree on the
			// clamped value.
			_availableToRemoveStringField = this.CreateCalculatedField(nameof(AvailableToRemoveString), () => FormatValueWithDepositAsset(CalculateAvailableToRemove()));

			// The validator's errors feed HasErrors, which RemoveFundsCanExecute checks.
			SetValidator(removeFundsAmountValidator);

			// Each tooltip command builds a fresh notification on every execution and shows it
			// with the lowest priority.
			RemoveFundsInfoTooltipCommand = mobileRelayCommandFactory.Create(() => removeFundsNotificationsFactory.CreateRemoveFundsTooltipNotification().ShowWithLowestPriority());
			OpenManagementFeeTooltipCommand = mobileRelayCommandFactory.Create(() => removeFundsNotificationsFactory.CreateManagementFeeTooltipNotification().ShowWithLowestPriority());
			OpenPerformanceFeeTooltipCommand = mobileRelayCommandFactory.Create(() => removeFundsNotificationsFactory.CreatePerformanceFeeTooltipNotification().ShowWithLowestPriority());
			OpenWarningAboutDeactivateEquityStopLossTooltipCommand = mobileRelayCommandFactory.Create(() => removeFundsNotificationsFactory.CreateDeactivateEquityStopLossTooltipNotification().ShowWithLowestPriority());
			// RemoveFunds runs as a busy-tracked async command gated by RemoveFundsCanExecute.
			RemoveFundsCommand = asyncMobileRelayCommandWithBusyFactory.Create(RemoveFunds, RemoveFundsCanExecute, false);
		}

		// API

		public IValueSourceViewModel<int> CurrencyDigitsViewModel
		{
			get => _currencyDigitsViewModel;
			// SetProperty raises the change notification for bound views.
			private set => this.SetProperty(ref _currencyDigitsViewModel, value);
		}

		public IStrategyProviderTitleViewModel StrategyProviderTitleViewModel
		{
			get => _strategyProviderTitleViewModel;
			// Raises PropertyChanged on every set, even when the same instance is assigned again.
			private set
			{
				_strategyProviderTitleViewModel = value;
				RaisePropertyChanged();
			}
		}

		public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }
		public IMobileCommand OpenManagementFeeTooltipCommand { get; }
		public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

		public IMobileCommand RemoveFundsInfoTooltipCommand { get; }

		public IAsyncMobileRelayCommandWithBusy RemoveFundsCommand { get; }

		public string PerformanceFeeString => _performanceFeeStringField.Value;
		public string ManagementFeeString => _managementFeeStringField.Value;

		public IThreadSafeValueSourceViewModel<string> FormattedEquityViewModel
		{
			get => _formattedEquityViewModel;
			private set => this.SetProperty(ref _formattedEquityViewModel, value);
		}

		public string AvailableToRemoveString => _availableToRemoveStringField.Value;
		public IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel
		{
			get => _currencyNameViewModel;
			private set => this.SetProperty(ref _currencyNameViewModel, value);
		}

		/// <summary>
		/// Null until InitializeAsync assigns it and raises its change by name.
		/// </summary>
		public IThreadSafeValueSourceViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; private set; }

		public bool IsWarningMessageVisible => _isWarningMessageVisibleField.Value;

		/// <summary>
		/// Never negative: CalculateAvailableToRemove clamps null and negative values to zero.
		/// </summary>
		public decimal AvailableToRemove => _availableToRemoveField.Value;

		public decimal Amount
		{
			get => _amount.Get();
			// Setting goes through the thread-safe field, which invokes UpdateFields.
			set => _amount.Set(value);
		}

		public IAccountSelectorViewModel AccountSelectorViewModel { get; }
		public override string AnalyticScreenId => "RemoveFunds";
		public override string Title => MobileStrings.RemoveFunds;

		// Command Handlers

		private void TryTakeFollowerFromSelectedAccount()
		{
			// Needs both the current follower's strategy provider and a selected account. If
			// either is missing, the current follower is kept.
			var selectedBrokerServer = _followerProvider?.Item?.StrategyProvider;
			var selectedAccount = AccountSelectorViewModel.SelectedAccount?.Account;

			if (selectedBrokerServer is null || selectedAccount is null)
			{
				return;
			}

			// Finds a follower of the same strategy provider on the selected account. When one
			// exists the provider is re-pointed at its id; otherwise nothing changes.
			var followerForStrategyProvider = _strategyFollowerDetectionService.FindFollowerForStrategyProvider(selectedBrokerServer, selectedAccount);

			if (followerForStrategyProvider is not null)
			{
				_followerProvider!.ItemId = followerForStrategyProvider.Id;
			}
		}

		private bool FilterAccounts(ICIdTraderAccount account)
		{
			// With no follower loaded yet, every account is offered. Afterwards, only accounts
			// from which this strategy is followed pass.
			var selectedBrokerServer = _followerProvider?.Item?.StrategyProvider;

			return selectedBrokerServer is null ||
					_strategyFollowerDetectionService.IsStrategyIsFollowedFromAccount(selectedBrokerServer, account);
		}

		private decimal CalculateAvailableToRemove()
		{
			// Lifted comparison: null > 0 is false, so null becomes zero. For example -5 gives 0,
			// null gives 0 and 120.5 stays 120.5.
			var availableToRemoveNullable = _availableToRemoveValueSource?.Value;
			return availableToRemoveNullable > decimal.Zero ? availableToRemoveNullable.Value : decimal.Zero;
		}

		private void OnFollowerFundsManagementServiceIsReadyChanged()
		{
			// Service readiness is one of the can-execute conditions, so the command must be
			// re-queried whenever it changes.
			RemoveFundsCommand.RaiseCanExecuteChanged();
		}

		private bool CalculateIsWarningMessage()
		{
			// The warning shows only while a follower is loaded and its status is Started.
			var follower = _followerProvider?.Item;

			return follower != null &&
					follower.FollowerStatus == FollowerStatus.Started;
		}

		private void UpdateFields()
		{
			// The mirror is updated first, so the stop-loss warning source sees the new amount
			// before the command and fields are refreshed.
			_amountValueSource.SetValue(Amount);
			RemoveFundsCommand.RaiseCanExecuteChanged();
			_availableToRemoveField.Refresh();
			_availableToRemoveStringField.Refresh();
			_isWarningMessageVisibleField.Refresh();
		}

		private async Task RemoveFunds()
		{
			// The request, the result notification and the success-path reset of Amount all run
			// inside the validator's suppression scope, which ends when the using block exits.
			using (_removeFundsAmountValidator.CreateValidationSuppressionScope())
			{
				var follower = _followerProvider?.Item;
				// A null result from the cancellation-handling wrapper is treated as
				// UnspecifiedError, so the notification below always has a concrete result to
				// show.
				var result = await _followerFundsManagementService.RemoveFundsAsync(follower, Amount, _instanceCancellationToken.PublicToken).HandleCancellationForValueTypeResult() ?? WithdrawInvestmentResult.UnspecifiedError;

				// The view model was disposed while the request ran, so it shows no notification
				// and does not navigate.
				if (_instanceCancellationToken.IsCanceled)
				{
					return;
				}

				// A result notification is shown for every outcome, success or error.
				ShowRemoveFundsNotification(follower, result);

				// Analytics take Amount before it is reset. Resetting to zero then runs
				// UpdateFields, which disables the command because Amount must be above zero.
				if (result == WithdrawInvestmentResult.Success)
				{
					SendAnalytics(follower, Amount);

					_navigationService.Close(this);
					Amount = decimal.Zero;
				}
			}
		}

		private string CalculateManagementFeeString()
		{
			// Empty when the fee info has not loaded, failed to load or carries no management fee.
			if (_availableFundsInfo?.UnrealizedManagementFee is null)
			{
				return string.Empty;
			}

			return FormatValueWithDepositAsset(_availableFundsInfo.UnrealizedManagementFee.Value);
		}

		private string CalculatePerformanceFeeString()
		{
			if (_availableFundsInfo?.UnrealizedPerformanceFee is null)
			{
				return string.Empty;
			}

			return FormatValueWithDepositAsset(_availableFundsInfo.UnrealizedPerformanceFee.Value);
		}

		private string FormatValueWithDepositAsset(decimal value)
		{
			// Before UpdateViewModels runs, the currency name is null and the digit count falls
			// back to 0.
			var asset = CurrencyNameViewModel?.Value;
			var digitsCount = CurrencyDigitsViewModel?.Value ?? 0;
			return string.Format(MobileStrings.MoneyWithCurrency, asset, _moneyFormatter.FormatWithPrecision(value, digitsCount));
		}

		private void FollowerRepositoryOnReady()
		{
			// Disposes and rebuilds only the equity source and currency view models. The
			// available-to-remove source is kept, unlike in
			// OnFollowerProviderItemUpdatedOrReplaced.
			UnsubscribeAndDisposeFollowerEquityValueSource();

			CreateFollowerEquityValueSourceAndSubscribeToInvalidated();

			ReleaseFollowerCurrencyViewModels();

			UpdateViewModels();
			UpdateFields();

			// Fees reload without awaiting. RefreshFees itself checks the instance token after its
			// request.
			RefreshFees().IgnoreResult();
		}

		private void CreateFollowerEquityValueSourceAndSubscribeToInvalidated()
		{
			// With no follower, the equity view model is not recreated and stays as the last
			// unsubscribe left it.
			var follower = _followerProvider?.Item;

			if (follower is null)
			{
				return;
			}

			_followerFormattedEquityValueSource = _followerFormattedEquityValueSourceFactory.Create(follower);
			FormattedEquityViewModel = _followerFormattedEquityValueSource.ToThreadSafeViewModel();
		}

		// Initialization and Disposal

		protected override async Task InitializeAsync(RemoveFundsViewModelParameter parameters, IPublicCancellationToken cancellationToken)
		{
			// Until this point _followerProvider is null, so the calculated fields and
			// FilterAccounts fall back to their defaults.
			_followerProvider = _followerItemProviderFactory.Create(parameters.FollowerId);

			// Re-runs the account filter now that the follower's strategy provider can be
			// resolved.
			_accountsFilter.RaiseFilterChanged();

			_followerProvider.ItemUpdatedOrReplaced += OnFollowerProviderItemUpdatedOrReplaced;

			// Kept for the analytics method field sent after a successful removal.
			_actionMenuLocation = parameters.ActionMenuLocation;

			// Combines the follower with the entered amount; fed by _amountValueSource, which
			// UpdateFields keeps in step with Amount. The view may have bound before, so the change
			// is raised.
			IsWarningMessageAboutDeactivatedOfStopLossVisible = _equityStopLossDeactivationRequiredValueSourceFactory.Create(_followerProvider, _amountValueSource).ToThreadSafeViewModel();
			RaisePropertyChanged(nameof(IsWarningMessageAboutDeactivatedOfStopLossVisible));

			// Ties the screen's closing to the follower's presence through the provider.
			_autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(AutoCloseFollowerScreenSettings.CloseIfFollowerIsMissing, this, _followerProvider);

			// The sources are created before UpdateFields, so the first field calculations already
			// read them.
			CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated();
			CreateFollowerEquityValueSourceAndSubscribeToInvalidated();

			UpdateViewModels();
			UpdateFields();

			// Fees are awaited here, so initialization finishes only after the fee request returns
			// or fails.
			await RefreshFees();

			// The base initialization runs last, after all follower-bound state exists.
			await base.InitializeAsync(parameters, cancellationToken);
		}

		private void CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated()
		{
			_availableToRemoveValueSource = _availableToRemoveValueSourceFactory.Create(_followerProvider);
			// This subscription is removed in UnsubscribeAndDisposeAvailableToRemoveValueSource
			// before the source is disposed.
			_availableToRemoveValueSource.Invalidated += OnAvailableToRemoveValueSourceInvalidated;
		}

		private void OnAvailableToRemoveValueSourceInvalidated()
		{
			_availableToRemoveField.Refresh();
			_availableToRemoveStringField.Refresh();
			// Re-runs validation, whose errors feed HasErrors and so the command's can-execute
			// state.
			UpdateErrors();
		}

		private async Task RefreshFees()
		{
			var follower = _followerProvider?.Item;

			if (follower is null)
			{
				return;
			}

			// A null result leaves both fee strings empty and shows a generic error popup. A
			// cancelled instance token means the view model was disposed during the request.
			_availableFundsInfo = await _availableFundsService.GetAvailableFundsAsync(follower.TraderLogin, follower.PlantId, true, _instanceCancellationToken.PublicToken).HandleCancellationForNullable();
			if (_instanceCancellationToken.IsCanceled)
			{
				return;
			}

			// A failed load shows an error, but the fields are still refreshed so both fee strings
			// become empty.
			if (_availableFundsInfo is null)
			{
				ShowErrorNotification();
			}

			_managementFeeStringField.Refresh();
			_performanceFeeStringField.Refresh();
		}

		private void ShowErrorNotification()
		{
			_popupNotificationFactory.CreateError(MobileStrings.Error_WithExclamationPoint, MobileStrings.AnErrorOccurredWeApologizeForTheInconvenience)
				.ShowWithLowestPriority();
		}

		private void OnFollowerProviderItemUpdatedOrReplaced()
		{
			// The old follower's sources and currency view models are released before new ones are
			// built for the replacement follower.
			UnsubscribeAndDisposeFollowerEquityValueSource();
			UnsubscribeAndDisposeAvailableToRemoveValueSource();

			ReleaseFollowerCurrencyViewModels();

			CreateFollowerEquityValueSourceAndSubscribeToInvalidated();
			CreateAvailableToRemoveValueSourceAndSubscribeToInvalidated();

			UpdateViewModels();

			UpdateFields();

			RefreshFees().IgnoreResult();
		}

		private void UpdateViewModels()
		{
			var follower = _followerProvider?.Item;

			if (follower is null)
			{
				return;
			}

			var strategyProvider = follower.StrategyProvider;

			// New view models replace the previous ones without disposing them. Callers release
			// the old ones first through ReleaseFollowerCurrencyViewModels.
			CurrencyNameViewModel = _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();
			CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower).ToThreadSafeViewModel();
			StrategyProviderTitleViewModel = _strategyProviderTitleViewModelFactory.Create(strategyProvider);

			// When the follower records a parent account, the account selector is aligned to it.
			if (follower.ParentAccountParameters.HasValue)
			{
				AccountSelectorViewModel.SetSelectedAccountByAccountParameters(follower.ParentAccountParameters.Value);
			}
		}

		private bool RemoveFundsCanExecute()
		{
			// All four conditions must hold. For example, Amount 0, a missing follower, a service
			// that is not ready or any validation error each disable the command.
			return _followerProvider?.Item != null &&
					_followerFundsManagementService.IsReady &&
					Amount > decimal.Zero &&
					!HasErrors;
		}

		private void ShowRemoveFundsNotification(IFollower follower, WithdrawInvestmentResult result)
		{
			var strategyProviderName = follower.GetStrategyProviderName();
			var login = follower.TraderLogin;
			// Falls back to an empty currency name if the currency view model is not set.
			var currency = CurrencyNameViewModel?.Value ?? string.Empty;

			_removeFundsNotificationsFactory.CreateResultNotification(result, strategyProviderName, login, currency, Amount).Show();
		}

		private void SendAnalytics(IFollower follower, decimal amount)
		{
			var strategyProvider = follower.StrategyProvider;

			// When the strategy provider is no longer found only the id, amount and method are
			// sent, flagged deleted.
			if (strategyProvider.Status == StrategyProviderStatus.Deleted)
			{
				_analyticService.Track(new StrategyRemoveFundsEvent(
					strategyProviderId: strategyProvider.Id,
					strategyDeleted: true,
					method: _actionMenuLocation.ToAnalyticMethod(),
					amountInFollowerCurrency: amount));

				return;
			}

			// When the strategy provider is not deleted, no event is tracked at all unless both
			// the current equity and the provider details are available.
			var details = strategyProvider.Details;
			var currentEquity = _followerFormattedEquityValueSource?.RawValueSource.Value;

			if (currentEquity is null || details is null)
			{
				return;
			}

			_analyticService.Track(new StrategyRemoveFundsEvent(
				strategyProviderId: strategyProvider.Id,
				strategyDeleted: false,
				method: _actionMenuLocation.ToAnalyticMethod(),
				amountInFollowerCurrency: amount,
				creationUtcTime: details.CreationUtcTime,
				roi: details.ProviderAllTimeTwroi,
				leverage: details.Leverage,
				depositCurrency: details.DepositCurrency,
				isLive: details.IsLive,
				equityInFollowerCurrency: currentEquity.Value));
		}

		private void UnsubscribeAndDisposeFollowerEquityValueSource()
		{
			if (_followerFormattedEquityValueSource is null)
			{
				return;
			}

			// Cleared through the property setter first, so bound views are notified before the
			// source is disposed.
			FormattedEquityViewModel = null;

			_followerFormattedEquityValueSource.Dispose();
			_followerFormattedEquityValueSource = null;
		}

		private void ReleaseFollowerCurrencyViewModels()
		{
			// Disposed and then nulled through the setters, which notify bound views.
			CurrencyNameViewModel?.Dispose();
			CurrencyNameViewModel = null;

			CurrencyDigitsViewModel?.Dispose();
			CurrencyDigitsViewModel = null;
		}

		private void UnsubscribeAndDisposeAvailableToRemoveValueSource()
		{
			if (_availableToRemoveValueSource is null)
			{
				return;
			}

			// Unhooked before disposal, so a late invalidation cannot refresh fields from a
			// disposed source.
			_availableToRemoveValueSource.Invalidated -= OnAvailableToRemoveValueSourceInvalidated;
			_availableToRemoveValueSource.Dispose();
			_availableToRemoveValueSource = null;
		}

		public override void Dispose()
		{
			// Events are unhooked first, so no handler rebuilds sources while disposal is under
			// way.
			_followerRepository.Ready -= FollowerRepositoryOnReady;
			_followerFundsManagementService.IsReadyChanged -= OnFollowerFundsManagementServiceIsReadyChanged;

			AccountSelectorViewModel.SelectedAccountChanged -= TryTakeFollowerFromSelectedAccount;
			_followerRepository.Followers.Changed -= TryTakeFollowerFromSelectedAccount;

			UnsubscribeAndDisposeAvailableToRemoveValueSource();
			UnsubscribeAndDisposeFollowerEquityValueSource();

			ReleaseFollowerCurrencyViewModels();

			_autoCloseFollowerScreenService?.Dispose();

			// Cancelling lets a pending RemoveFunds or RefreshFees return at its IsCanceled check.
			_instanceCancellationToken.Cancel();

			RemoveFundsCommand.Dispose();

			_amount.Dispose();

			// The provider exists only if InitializeAsync ran, hence the null checks.
			if (_followerProvider != null)
			{
				_followerProvider.ItemUpdatedOrReplaced -= OnFollowerProviderItemUpdatedOrReplaced;
			}
			_followerProvider?.Dispose();

			OpenManagementFeeTooltipCommand.Dispose();
			OpenPerformanceFeeTooltipCommand.Dispose();
			OpenWarningAboutDeactivateEquityStopLossTooltipCommand.Dispose();

			RemoveFundsInfoTooltipCommand.Dispose();
			RemoveFundsCommand.Dispose();

			IsWarningMessageAboutDeactivatedOfStopLossVisible?.Dispose();
			AccountSelectorViewModel.Dispose();

			base.Dispose();
		}

		// Fields

		private readonly RepositoryItemsRelayFilter<ICIdTraderAccount> _accountsFilter;
		/// <summary>
		/// Backs Amount and calls UpdateFields on each change.
		/// </summary>
		private readonly IMobileThreadSafeField<decimal> _amount;
		/// <summary>
		/// Kept equal to Amount by UpdateFields; the stop-loss warning source reads it.
		/// </summary>
		private readonly VariableValueSource<decimal> _amountValueSource;
		private readonly IAnalyticService _analyticService;
		private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
		private readonly IAvailableFundsService _availableFundsService;
		private readonly ICalculatedField<decimal> _availableToRemoveField;
		private readonly ICalculatedField<string> _availableToRemoveStringField;
		private readonly IAvailableToRemoveValueSourceFactory _availableToRemoveValueSourceFactory;
		private readonly IEquityStopLossDeactivationRequiredValueSourceFactory _equityStopLossDeactivationRequiredValueSourceFactory;
		private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
		private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
		private readonly IFollowerFormattedEquityValueSourceFactory _followerFormattedEquityValueSourceFactory;
		private readonly IFollowerFundsManagementService _followerFundsManagementService;
		private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
		private readonly IFollowerRepository _followerRepository;
		/// <summary>
		/// Per-instance token; its public token is passed to both service requests.
		/// </summary>
		private readonly IPrivateCancellationToken _instanceCancellationToken;
		private readonly ICalculatedField<bool> _isWarningMessageVisibleField;
		private readonly ICalculatedField<string> _managementFeeStringField;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly INavigationService _navigationService;
		private readonly ICalculatedField<string> _performanceFeeStringField;
		private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
		private readonly IRemoveFundsAmountValidator _removeFundsAmountValidator;
		private readonly IRemoveFundsNotificationsFactory _removeFundsNotificationsFactory;
		private readonly IStrategyFollowerDetectionService _strategyFollowerDetectionService;
		private readonly IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> _strategyProviderTitleViewModelFactory;
		/// <summary>
		/// Taken from the parameter in InitializeAsync and turned into the analytics method.
		/// </summary>
		private ActionMenuLocation _actionMenuLocation;
		private IAutoCloseFollowerScreenService? _autoCloseFollowerScreenService;
		/// <summary>
		/// Null until fees load, and again after a failed load; the fee strings are empty while it
		/// is null.
		/// </summary>
		private AvailableFundsInfo? _availableFundsInfo;
		/// <summary>
		/// Rebuilt whenever the provided follower is updated or replaced.
		/// </summary>
		private IAvailableToRemoveValueSource? _availableToRemoveValueSource;
		private IValueSourceViewModel<int>? _currencyDigitsViewModel;
		private IThreadSafeValueSourceViewModel<string>? _currencyNameViewModel;
		private IFollowerFormattedEquityValueSource? _followerFormattedEquityValueSource;
		/// <summary>
		/// Null until InitializeAsync; its ItemId can be changed by
		/// TryTakeFollowerFromSelectedAccount.
		/// </summary>
		private IRepositoryItemProvider<IFollower>? _followerProvider;
		private IThreadSafeValueSourceViewModel<string>? _formattedEquityViewModel;
		private IStrategyProviderTitleViewModel? _strategyProviderTitleViewModel;
	}
}
