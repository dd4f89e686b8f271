/*
 * Backs the screen where a user sets, changes or removes the equity stop loss of one follower.
 * InitializeAsync resolves the follower from the navigation parameter and builds a maximum-level
 * source, a validator and an auto-close service on the same follower provider. It then seeds the
 * editable level from the follower's current threshold. Apply is enabled only for valid input, a
 * loaded follower and a ready service, and only when there is something to change. Apply sends
 * either a level or null (removal) to the service, shows the resulting popup, and on success
 * tracks analytics and closes the screen. Dispose releases every subscription and child object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Extensions;
using Common.ViewModels.Extensions;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Analytic.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss.Notifications;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    /// <summary>
    /// PerDependency, so each opened screen gets its own field state, subscriptions and
    /// cancellation token; all of them are released in Dispose.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(SetEquityStopLossViewModel))]
    public class SetEquityStopLossViewModel : PageViewModel<SetEquityStopLossViewModelParameter>, ISetEquityStopLossViewModel
    {
        /// <summary>
        /// Screen identifier reported to analytics for this page.
        /// </summary>
        public override string AnalyticScreenId { get; } = "SetEquityStopLoss";

        private readonly Common.Domain.Analytic.IAnalyticService _analyticService;
        private readonly IAutoCloseFollowerScreenServiceFactory _autoCloseFollowerScreenServiceFactory;
        /// <summary>
        /// Backs EquityLevel. Starts at 0 and is overwritten with the follower's threshold once the
        /// follower is available.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal> _equityLevelField;
        private readonly IEquityStopLossNotificationsFactory _equityStopLossNotificationsFactory;
        private readonly Core.Container.IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _followerCurrencyDigitsValueSourceFactory;
        private readonly Core.Container.IFactory<IFollower, IFollowerCurrencyNameValueSource> _followerCurrencyNameValueSourceFactory;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly IFollowerItemProviderFactory _followerItemProviderFactory;
        /// <summary>
        /// Created per instance and cancelled in Dispose, so a SetAsync started by Apply is
        /// cancelled when the screen goes away.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        /// <summary>
        /// Starts true, so a freshly opened screen edits an active stop loss. Its change callback
        /// re-raises EquityLevel.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isStopLossActiveField;
        private readonly IMaxEquityStopLossValueSourceFactory _maxEquityStopLossValueSourceFactory;
        private readonly INavigationService _navigationService;
        private readonly ISetEquityStopLossService _setEquityStopLossService;
        private readonly Core.Container.IFactory<IRepositoryItemProvider<IFollower>, ISetEquityStopLossViewModelValidator> _validatorFactory;

        private ActionMenuLocation _actionMenuLocation;
        private IAutoCloseFollowerScreenService _autoCloseFollowerScreenService;
        private IValueSourceViewModel<int> _currencyDigitsViewModel;
        private IThreadSafeValueSourceViewModel<string> _currencyNameViewModel;
        private IRepositoryItemProvider<IFollower> _followerProvider;
        /// <summary>
        /// Threshold stored on the follower at its last load, or 0 when it has none. CanApply
        /// compares the entered state against it to decide whether anything changed.
        /// </summary>
        private decimal _initialEquityLevel;
        private ICalculatedField<decimal?> _maxEquityStopLossField;
        private IMaxEquityStopLossValueSource _maxEquityStopLossValueSource;
        private ISetEquityStopLossViewModelValidator _validator;
        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
        [SuppressMessage("ReSharper", "ArgumentsStyleOther")]
        [SuppressMessage("ReSharper", "ArgumentsStyleAnonymousFunction")]
        [SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
        public SetEquityStopLossViewModel(Core.Framework.Extension.Threading.IMainThreadDispatcher mainThreadDispatcher, Core.Container.IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory, IMaxEquityStopLossValueSourceFactory maxEquityStopLossValueSourceFactory, ISetEquityStopLossService setEquityStopLossService, IFollowerItemProviderFactory followerItemProviderFactory, IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory, IEquityStopLossNotificationsFactory equityStopLossNotificationsFactory, Core.Container.IFactory<IRepositoryItemProvider<IFollower>, ISetEquityStopLossViewModelValidator> validatorFactory,
            IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IFollowerEquityProvider followerEquityProvider, IAnalyticService analyticService, IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory, INavigationService navigationService) : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _followerCurrencyNameValueSourceFactory = followerCurrencyNameValueSourceFactory;
            _maxEquityStopLossValueSourceFactory = maxEquityStopLossValueSourceFactory;
            _setEquityStopLossService = setEquityStopLossService;
            _followerItemProviderFactory = followerItemProviderFactory;
            _autoCloseFollowerScreenServiceFactory = autoCloseFollowerScreenServiceFactory;
            _equityStopLossNotificationsFactory = equityStopLossNotificationsFactory;
            _validatorFactory = validatorFactory;
            _followerEquityProvider = followerEquityProvider;
            _analyticService = analyticService;
            _followerCurrencyDigitsValueSourceFactory = followerCurrencyDigitsValueSourceFactory;
            _navigationService = navigationService;

            // Uses the factory's own token rather than the page's so Apply's request can be
            // cancelled independently in Dispose.
            _instanceCancellationToken = privateCancellationTokenFactory.Create();

            // Apply runs through a busy-aware async command. CanApply decides availability and is
            // re-queried on readiness, error, follower and maximum changes.
            ApplyCommand = asyncMobileRelayCommandWithBusyFactory.Create(Apply, CanApply);

            _equityLevelField = MobileThreadSafeFields.CreateMutable(this, default(decimal));
            _isStopLossActiveField = MobileThreadSafeFields.CreateMutable(this, true, OnIsStopLossActiveChanged);
            // The service can become ready or unready at any time, and CanApply depends on its
            // IsReady.
            _setEquityStopLossService.IsReadyChanged += RaiseApplyCommandCanExecuteChanged;
        }


        public IValueSourceViewModel<int> CurrencyDigitsViewModel
        {
            get => _currencyDigitsViewModel;
            private set => SetProperty(ref _currencyDigitsViewModel, value);
        }
        public IAsyncMobileRelayCommandWithBusy ApplyCommand { get; }
        public IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel
        {
            get => _currencyNameViewModel;
            private set => SetProperty(ref _currencyNameViewModel, value);
        }
        public override string Title => Mobile.LocalizedStrings.MobileStrings.SetEquityStopLoss;
        public decimal EquityLevel
        {
            get => _equityLevelField.Get();
            set => _equityLevelField.Set(value);
        }
        public bool IsStopLossActive
        {
            get => _isStopLossActiveField.Get();
            set => _isStopLossActiveField.Set(value);
        }
        /// <summary>
        /// Null until InitializeAsync creates the calculated field, and null also when the source
        /// has no maximum.
        /// </summary>
        public decimal? MaxEquityStopLoss => _maxEquityStopLossField?.Value;
        private const decimal ZeroEquityLevelThreshold = 0m;
        /// <summary>
        /// Toggling the switch re-raises EquityLevel so bindings and validation re-run. The
        /// validator accepts any level while the stop loss is inactive.
        /// </summary>
        private void OnIsStopLossActiveChanged()
        {
            RaisePropertyChanged(nameof(EquityLevel));
        }

        private void RaiseApplyCommandCanExecuteChanged()
        {
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private bool CanApply()
        {
            // For example, with an initial 500 and the switch on, keeping 500 leaves nothing to
            // apply, while entering 400 (or 0) counts as a change.
            var isEquityLevelChanged = IsStopLossActive && _initialEquityLevel != EquityLevel;
            // Switching off counts only if a stop loss exists. With an initial 500 and the switch
            // off the command enables; with an initial 0 it stays disabled.
            var isStopLossDeleted = !IsStopLossActive && _initialEquityLevel > ZeroEquityLevelThreshold;
            // HasErrors reflects the validator's range rule, so an out-of-range level blocks Apply
            // even when it differs from the initial value.
            var canApplyChanges = !HasErrors && _followerProvider?.Item != null && _setEquityStopLossService.IsReady
                                  && (isEquityLevelChanged || isStopLossDeleted);
            return canApplyChanges;
        }

        private async Task Apply()
        {
            var follower = _followerProvider?.Item;

            // An inactive switch or a level of 0 or below sends null, which requests removal. For
            // example, with the switch on and 0 entered, Apply removes the stop loss instead of
            // setting it to 0.
            var equityLevel = IsStopLossActive &&  EquityLevel > default(decimal) ? EquityLevel : default(decimal?);
            // Captured before the call so the removal analytics can report the threshold that was
            // in place.
            var lastEquityLevel = follower.EquityStopLossThreshold;
            var operationResult = await _setEquityStopLossService
                                      .SetAsync(equityLevel, follower, _instanceCancellationToken.PublicToken)
                .HandleCancellation();

            // A null result ends Apply without a popup, analytics or closing, and the screen stays
            // open.
            if (operationResult == null)
                return;

            var resultCode = operationResult.Code;
            // Only these two codes count as success. The invalid-threshold and unknown-error
            // results still get a popup but keep the screen open for another try.
            var isSuccessResult = resultCode.In(new[]
            {
                SetEquityThresholdResultCode.SetSuccessfully, SetEquityThresholdResultCode.RemovedSuccessfully
            });
            if (isSuccessResult)
                SendAnalytics(follower, lastEquityLevel, equityLevel);

            // Shown for every non-null result, failures included, before the screen closes on
            // success.
            ShowResultNotification(operationResult, follower);
            if (isSuccessResult)
                _navigationService.Close(this);
        }

        private void ShowResultNotification(SetEquityThresholdResult operationResult, IFollower follower)
        {
            string strategyProviderName = follower.GetStrategyProviderName();
            // Falls back to an empty currency and 0 digits when the currency view models were
            // cleared because the follower was missing.
            string depositCurrency = CurrencyNameViewModel?.Value ?? string.Empty;
            int currencyDigits = CurrencyDigitsViewModel?.Value ?? 0;
            var notification = _equityStopLossNotificationsFactory.CreateResultNotification(operationResult, strategyProviderName, depositCurrency, currencyDigits);
            notification.Show();
        }

        /// <summary>
        /// Fetches the follower's current equity with PublicCancellationToken.None, so the fetch is
        /// not tied to this screen's lifetime. A missing equity value is reported as 0.
        /// </summary>
        private async void SendAnalytics(IFollower follower, decimal? lastEquityLevel, decimal? desiredEquityLevel)
        {
            var provider = follower.StrategyProvider.NotNull();
            var providerDetails = provider.Details.NotNull();
            var currentFollowerEquity = (await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None)).GetValueOrDefault();

            // A non-null desired level means a set event carrying that level. Null means removal,
            // which reports the previous threshold, or 0 if there was none.
            if(desiredEquityLevel != null)
                _analyticService.Track(new StrategyEquityStopLossSetEvent(provider.Id, providerDetails.CreationUtcTime, providerDetails.ProviderAllTimeTwroi, providerDetails.Leverage, providerDetails.DepositCurrency, providerDetails.IsLive, _actionMenuLocation.ToAnalyticMethod(), currentFollowerEquity, desiredEquityLevel.Value));
            else
                _analyticService.Track(new StrategyEquityStopLossRemovedEvent(provider.Id, providerDetails.CreationUtcTime, providerDetails.ProviderAllTimeTwroi, providerDetails.Leverage, providerDetails.DepositCurrency, providerDetails.IsLive, _actionMenuLocation.ToAnalyticMethod(), currentFollowerEquity, lastEquityLevel.GetValueOrDefault()));
        }

        /// <summary>
        /// Validation results feed CanApply through HasErrors, so every change in errors must
        /// re-query the command.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The follower provider is created first because the maximum source, the validator and the
        /// auto-close service are all built on it. State is seeded only after the validator is set.
        /// </summary>
        protected override async Task InitializeAsync(SetEquityStopLossViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            var followerId = parameters.FollowerId;
            _followerProvider = _followerItemProviderFactory.Create(followerId);
            _followerProvider.ItemUpdatedOrReplaced += OnItemUpdatedOrReplaced;
            // Kept for analytics, where it is converted into the reporting method of the set or
            // removed event.
            _actionMenuLocation = parameters.ActionMenuLocation;

            _maxEquityStopLossValueSource = _maxEquityStopLossValueSourceFactory.Create(_followerProvider);
            // The calculated field reads the value source lazily. Invalidated only triggers a
            // Refresh, after which OnMaxEquityStopLossChanged re-raises the level and the command
            // state.
            _maxEquityStopLossField = CalculatedFields.CreateCalculatedField(this, nameof(MaxEquityStopLoss), () => _maxEquityStopLossValueSource.Value, OnMaxEquityStopLossChanged);
            _maxEquityStopLossValueSource.Invalidated += OnMaxEquityStopLossValueSourceInvalidated;

            _validator = _validatorFactory.Create(_followerProvider);
            SetValidator(_validator);
            UpdateStateFromFollowerIfPossible();
            RaiseApplyCommandCanExecuteChanged();

            // Created last, once the provider and state exist. It closes this screen according to
            // the setting for missing follower or provider details.
            _autoCloseFollowerScreenService = _autoCloseFollowerScreenServiceFactory.Create(AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing, this, _followerProvider);
        }

        private void OnMaxEquityStopLossValueSourceInvalidated()
        {
            _maxEquityStopLossField?.Refresh();
        }

        /// <summary>
        /// Every follower update or replacement reloads the state and re-queries Apply, because
        /// both the initial level and the follower presence affect CanApply.
        /// </summary>
        private void OnItemUpdatedOrReplaced()
        {
            UpdateStateFromFollowerIfPossible();
            RaiseApplyCommandCanExecuteChanged();
        }

        /// <summary>
        /// Disposes and clears both currency view models before anything else. A missing follower
        /// therefore leaves them null rather than bound to a stale follower, while the level fields
        /// keep their previous values.
        /// </summary>
        private void UpdateStateFromFollowerIfPossible()
        {
            CurrencyNameViewModel?.Dispose();
            CurrencyNameViewModel = null;
            CurrencyDigitsViewModel?.Dispose();
            CurrencyDigitsViewModel = null;
            var follower = _followerProvider?.Item;
            if (follower == null)
                return;

            // A follower without a threshold gives 0, which CanApply treats as "no stop loss to
            // delete".
            _initialEquityLevel = follower.EquityStopLossThreshold.GetValueOrDefault();
            // Any follower update replaces whatever the user has typed with the stored threshold.
            EquityLevel = _initialEquityLevel;
            // New view models are built for the current follower each time, because a replaced
            // follower can have a different currency.
            CurrencyNameViewModel = _followerCurrencyNameValueSourceFactory.Create(follower).ToThreadSafeViewModel();
            CurrencyDigitsViewModel = _followerCurrencyDigitsValueSourceFactory.Create(follower).ToThreadSafeViewModel();
        }

        /// <summary>
        /// Every change of the allowed maximum re-raises the entered level so bindings and
        /// validation re-evaluate it against the new maximum, keeping the user's input.
        /// </summary>
        private void OnMaxEquityStopLossChanged()
        {
            RaisePropertyChanged(nameof(EquityLevel));
            RaiseApplyCommandCanExecuteChanged();
        }


        /// <summary>
        /// Null checks cover the members that exist only after InitializeAsync, so Dispose also
        /// works on a screen that was never initialized.
        /// </summary>
        public override void Dispose()
        {
            _setEquityStopLossService.IsReadyChanged -= RaiseApplyCommandCanExecuteChanged;
            if (_maxEquityStopLossValueSource != null)
            {
                _maxEquityStopLossValueSource.Invalidated -= OnMaxEquityStopLossValueSourceInvalidated;
                _maxEquityStopLossValueSource.Dispose();
            }

            if (_followerProvider != null)
            {
                _followerProvider.ItemUpdatedOrReplaced -= OnItemUpdatedOrReplaced;
                _followerProvider.Dispose();
            }

            // Cancels a pending SetAsync so Apply does not go on to show popups or navigate for a
            // disposed screen.
            _instanceCancellationToken.Cancel();
            _isStopLossActiveField.Dispose();
            _equityLevelField.Dispose();
            _validator?.Dispose();
            _autoCloseFollowerScreenService?.Dispose();
            CurrencyNameViewModel?.Dispose();
            ApplyCommand.Dispose();
            CurrencyDigitsViewModel?.Dispose();
            base.Dispose();
        }
    }
}
