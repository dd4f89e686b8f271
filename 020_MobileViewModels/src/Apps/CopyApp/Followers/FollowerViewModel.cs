/*
 * Builds and maintains one follower row on the copying tab. The factory passes its shared services
 * into each new FollowerViewModel, which turns follower and strategy-provider state into bindable
 * calculated fields. Each field is refreshed only when a matching event arrives: a follower
 * Updated refreshes the collateral and status fields, a strategy-provider Updated refreshes the
 * name, the stopped/deleted flag and the description, and an equity-source invalidation refreshes
 * the equity text. The view model also exposes the all-time ROI, the action menu items and a
 * command that opens the follower details screen. Dispose detaches all three subscriptions and
 * releases what the constructor created.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Base;
    using Common.Domain.Equality;
    using Common.ViewModels.Formatting;
    using Common.ViewModels.Threading;
    using Common.ViewModels.ValueSources.Threading;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application;
    using Domain.Copy.Followers;
    using Domain.Copy.Followers.Equity;
    using Domain.Copy.Followers.Roi;
    using Domain.Copy.StrategyProviders;
    using Domain.Infrastructure.Persistence;
    using Details;
    using Extensions;
    using LocalizedStrings;
    using Mobile.ViewModels.ValueSources.Threading;
    using Navigation;
    using ActionMenu;
    using Commands;

    /// <summary>
    /// Registered as one shared instance that keeps no per-follower state, so each Create call
    /// returns a new view model that the caller must dispose.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IFollowerViewModelFactory))]
    public class FollowerViewModelFactory : IFollowerViewModelFactory
    {
        private readonly Core.Container.IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> _followerActionMenuItemsProviderFactory;
        private readonly IFollowerAllTimeRoiValueSourceFactory _followerAllTimeRoiValueSourceFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IDevFailService _devFailService;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        public FollowerViewModelFactory(IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
                                         IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
                                         Core.Container.IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
                                         INavigationService navigationService,
                                         INavigationCommandFactory navigationCommandFactory,
                                         IMoneyFormatter moneyFormatter,
                                         IDevFailService devFailService)
        {
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
            _followerAllTimeRoiValueSourceFactory = followerAllTimeRoiValueSourceFactory;
            _followerActionMenuItemsProviderFactory = followerActionMenuItemsProviderFactory;
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _moneyFormatter = moneyFormatter;
            _devFailService = devFailService;
        }

        /// <summary>
        /// The currency and its digit count are passed through unchanged and are used only to
        /// format EquityText.
        /// </summary>
        public IFollowerViewModel Create(IFollower follower, string depositCurrency, int depositCurrencyDigits)
        {
            return new FollowerViewModel(follower,
                                         depositCurrency,
                                         depositCurrencyDigits,
                                         _followerEquityValueSourceFactory,
                                         _followerAllTimeRoiValueSourceFactory,
                                         _followerActionMenuItemsProviderFactory,
                                         _navigationService,
                                         _navigationCommandFactory,
                                         _moneyFormatter,
                                         _devFailService);
        }
    }

    /// <summary>
    /// Exported per dependency, so a container resolve also yields a new instance each time.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowerViewModel))]
    public sealed class FollowerViewModel : ViewModel, IFollowerViewModel
    {
        private readonly IFollowerActionMenuItemsProvider _actionMenuItemsProvider;
        private readonly ICalculatedField<string> _copyingStatusDescriptionField;
        private readonly ICalculatedField<CopyingStatus> _copyingStatusField;
        private readonly IDevFailService _devFailService;
        private readonly ICalculatedField<string> _equityTextField;
        private readonly IFollowerEquityValueSource _followerEquityValueSource;
        private readonly ICalculatedField<bool> _isCollateralOverField;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The provider captured at construction. The Updated subscription and its removal in
        /// Dispose both use this instance, while CalculateStrategyProviderHasStoppedOrDeleted reads
        /// Follower.StrategyProvider again on each call.
        /// </summary>
        private readonly IStrategyProvider _strategyProvider;
        private readonly ICalculatedField<bool> _strategyProviderHasStoppedOrDeletedField;
        private readonly ICalculatedField<string> _strategyProviderNameField;
        /// <summary>
        /// Guards Dispose against a second call.
        /// </summary>
        private bool _disposed;

        public FollowerViewModel(IFollower follower,
                                 string depositCurrency,
                                 int depositCurrencyDigits,
                                 IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
                                 IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
                                 Core.Container.IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
                                 INavigationService navigationService,
                                 INavigationCommandFactory navigationCommandFactory,
                                 IMoneyFormatter moneyFormatter,
                                 IDevFailService devFailService)
        {
            _navigationService = navigationService;
            _devFailService = devFailService;
            // Checked before anything else is built, since every getter below captures follower; a
            // null throws before any subscription is made.
            Follower = follower ?? throw new ArgumentNullException(nameof(follower));

            _strategyProvider = follower.StrategyProvider;
            // One equity source per view model, owned here and disposed in Dispose.
            _followerEquityValueSource = followerEquityValueSourceFactory.Create(follower);

            // Each calculated field pairs a property name on this view model with a getter; the
            // handlers below call Refresh on a field when the data behind its getter may have
            // changed.
            _isCollateralOverField = CalculatedFields.CreateCalculatedField(
                                                                             this,
                                                                             nameof(IsCollateralOver),
                                                                             () => follower.IsCollateralOver);

            _strategyProviderHasStoppedOrDeletedField = CalculatedFields.CreateCalculatedField(
                                                                                               this,
                                                                                               nameof(StrategyProviderHasStoppedOrDeleted),
                                                                                               CalculateStrategyProviderHasStoppedOrDeleted);

            _strategyProviderNameField = CalculatedFields.CreateCalculatedField(
                                                                                 this,
                                                                                 nameof(StrategyProviderName),
                                                                                 () => follower.GetStrategyProviderName());

            _copyingStatusField = CalculatedFields.CreateCalculatedField(
                                                                          this,
                                                                          nameof(CopyingStatus),
                                                                          () => follower.CalculateCopyingStatus());

            // Newlines become spaces so a multi-line description reads as one line, e.g.
            // "Copying\npaused" gives "Copying paused".
            _copyingStatusDescriptionField = CalculatedFields.CreateCalculatedField(
                                                                                     this,
                                                                                     nameof(CopyingStatusDescription),
                                                                                     () => follower.CalculateCopyingStatusDescription().Replace("\n", " "));

            // A null equity value is formatted as 0 instead of being left blank.
            _equityTextField = CalculatedFields.CreateCalculatedField(
                                                                       this,
                                                                       nameof(EquityText),
                                                                       () => moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_followerEquityValueSource.Value ?? 0, depositCurrency, depositCurrencyDigits));

            // ROI comes from its own value source, wrapped as a thread-safe view model and
            // disposed in Dispose.
            AllTimeRoiViewModel = followerAllTimeRoiValueSourceFactory.Create(follower).ToThreadSafeViewModel();

            // The menu is built for the copying-tab location, and its provider is disposed
            // together with this view model.
            _actionMenuItemsProvider = followerActionMenuItemsProviderFactory.Create(follower, ActionMenuLocation.CopyingTab);

            ActionMenuItems = _actionMenuItemsProvider.MenuItems;
            ShowDetailsCommand = navigationCommandFactory.CreateOnUiThread(ShowDetails);
            ((INotifyUpdated)follower).Updated += OnFollowerUpdated;
            ((INotifyUpdated)_strategyProvider).Updated += OnStrategyProviderUpdated;
            // Like the two Updated subscriptions just above, this is attached only after every
            // field it refreshes exists. The casts above throw InvalidCastException if the
            // follower or its provider does not implement INotifyUpdated.
            _followerEquityValueSource.Invalidated += RefreshEquityTextField;
        }

        public IFollower Follower { get; }
        public CopyingStatus CopyingStatus => _copyingStatusField.Value;
        public bool IsCollateralOver => _isCollateralOverField.Value;
        public string CopyingStatusDescription => _copyingStatusDescriptionField.Value;
        public bool StrategyProviderHasStoppedOrDeleted => _strategyProviderHasStoppedOrDeletedField.Value;
        public string StrategyProviderName => _strategyProviderNameField.Value;

        public string EquityText => _equityTextField.Value;
        public IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }

        public IEnumerable<object> ActionMenuItems { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        private void RefreshEquityTextField()
        {
            _equityTextField.Refresh();
        }

        private void ShowDetails()
        {
            // Only the follower id is passed to the details screen, not the follower object
            // itself.
            _navigationService.Push(typeof(FollowerDetailsViewModel),
                                    FollowerDetailsViewModelParameters.Create(Follower.Id));
        }

        /// <summary>
        /// True when the provider has no details or its status is Stopped or Deleted. It reads the
        /// follower's current provider on each evaluation.
        /// </summary>
        private bool CalculateStrategyProviderHasStoppedOrDeleted()
        {
            return Follower.StrategyProvider.Details == null
                   || Follower.StrategyProvider.Status == StrategyProviderStatus.Stopped
                   || Follower.StrategyProvider.Status == StrategyProviderStatus.Deleted;
        }

        /// <summary>
        /// The description depends on both the follower and its provider, so it is refreshed here
        /// and also in OnStrategyProviderUpdated.
        /// </summary>
        private void OnFollowerUpdated()
        {
            _isCollateralOverField.Refresh();
            _copyingStatusField.Refresh();
            _copyingStatusDescriptionField.Refresh();
        }

        /// <summary>
        /// Provider changes leave CopyingStatus and IsCollateralOver alone; those fields refresh
        /// only on follower updates.
        /// </summary>
        private void OnStrategyProviderUpdated()
        {
            _strategyProviderNameField.Refresh();
            _copyingStatusDescriptionField.Refresh();
            _strategyProviderHasStoppedOrDeletedField.Refresh();
        }

        public void Dispose()
        {
            // A second call is reported through the dev-fail service and then ignored, so nothing
            // is detached or disposed twice.
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            // Set before teardown, so any call made during teardown also takes the early return.
            _disposed = true;
            ((INotifyUpdated)Follower).Updated -= OnFollowerUpdated;
            ((INotifyUpdated)_strategyProvider).Updated -= OnStrategyProviderUpdated;
            // Detached before the source is disposed, so no invalidation can refresh the equity
            // field afterwards.
            _followerEquityValueSource.Invalidated -= RefreshEquityTextField;
            _followerEquityValueSource.Dispose();
            AllTimeRoiViewModel.Dispose();
            _actionMenuItemsProvider.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
