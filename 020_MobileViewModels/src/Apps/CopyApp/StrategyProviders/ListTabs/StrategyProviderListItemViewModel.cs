/*
 * Presents one strategy provider as a list row: an ROI chart, main details, a favorite flag, and
 * share, toggle-favorite and show-details commands. It listens to the provider's favorite changes,
 * to the filter settings (which feed the chart's ROI period) and to the favorite service's
 * readiness (which gates the toggle command). A private cancellation token ties in-flight favorite
 * toggles to the row's lifetime. Dispose runs once: it unsubscribes, cancels the token and
 * disposes the children.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderListItemViewModel))]
    public class StrategyProviderListItemViewModel : ViewModel, IStrategyProviderListItemViewModel
    {
        readonly IPrivateCancellationToken _cancellationToken;
        readonly IFavoriteStrategyProvidersService _favoriteStrategyProvidersService;
        readonly ICalculatedField<bool> _isFavoriteField;
        readonly INavigationService _navigationService;
        readonly IStrategyProvider _strategyProvider;
        readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        readonly IStrategyProviderShareLinkService _strategyProviderShareLinkService;
        /// <summary>
        /// Set by the first Dispose; any later call is reported through _devFailService instead of
        /// disposing again.
        /// </summary>
        bool _disposed;
        readonly IDevFailService _devFailService;

        public StrategyProviderListItemViewModel(IStrategyProvider strategyProvider,
            IRoiChartViewModelFactory roiChartViewModelFactory,
            IFactory<IStrategyProvider, IStrategyProviderMainDetailsViewModel> strategyProviderMainDetailsViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IStrategyProviderShareLinkService strategyProviderShareLinkService, INavigationCommandFactory navigationCommandFactory, INavigationService navigationService,
            IFavoriteStrategyProvidersService favoriteStrategyProvidersService, IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, IDevFailService devFailService)
        {
            Id = strategyProvider.Id;

            _strategyProvider = strategyProvider;
            _strategyProviderShareLinkService = strategyProviderShareLinkService;
            _navigationService = navigationService;
            _favoriteStrategyProvidersService = favoriteStrategyProvidersService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _devFailService = devFailService;
            // Passed as PublicToken to ToggleIsFavorite and cancelled in Dispose, so a toggle
            // still running when the row goes away is cancelled.
            _cancellationToken = privateCancellationTokenFactory.Create();
            _strategyProvider.IsFavoriteChanged += OnIsFavoriteStatusChanged;
            // The chart starts with the ROI period currently stored in the filter settings and is
            // updated later by OnStrategyProvidersFilterSettingsStorageSettingsChanged.
            RoiChartViewModel = roiChartViewModelFactory.CreateStrategyProviderRoiChartViewModel(_strategyProvider, GetStatisticPeriod());
            MainDetailsViewModel = strategyProviderMainDetailsViewModelFactory.Create(_strategyProvider);
            _isFavoriteField = CalculatedFields.CreateCalculatedField(this, nameof(IsFavorite), () => _strategyProvider.IsFavorite);
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink);
            // The command can run only while the favorite service reports IsReady.
            // OnFavoriteStrategyProvidersServiceIsReadyChanged re-raises CanExecuteChanged so the
            // UI picks up that change.
            ToggleIsFavoriteStatusCommand = asyncMobileRelayCommandFactory.Create(ToggleIsFavoriteStatus, () => _favoriteStrategyProvidersService.IsReady);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowStrategyProviderDetails);
            _strategyProvidersFilterSettingsStorage.SettingsChanged += OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            _favoriteStrategyProvidersService.IsReadyChanged += OnFavoriteStrategyProvidersServiceIsReadyChanged;
        }

        public long Id { get; }

        public bool IsFavorite => _isFavoriteField.Value;

        public IRoiChartViewModel RoiChartViewModel { get; }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        void OnFavoriteStrategyProvidersServiceIsReadyChanged()
        {
            ToggleIsFavoriteStatusCommand.RaiseCanExecuteChanged();
        }

        StrategyRoiPeriod GetStatisticPeriod()
        {
            return _strategyProvidersFilterSettingsStorage.CurrentSettings.RoiPeriod;
        }

        /// <summary>
        /// Runs on any settings change, not only a period change, and simply pushes the current
        /// RoiPeriod into the chart.
        /// </summary>
        void OnStrategyProvidersFilterSettingsStorageSettingsChanged()
        {
            RoiChartViewModel.StrategyRoiPeriod = GetStatisticPeriod();
        }

        void OnIsFavoriteStatusChanged()
        {
            _isFavoriteField.Refresh();
        }

        /// <summary>
        /// After the await, a cancelled token means Dispose has already run, so the field of a
        /// disposed row is not refreshed. Otherwise the field is refreshed here as well as through
        /// IsFavoriteChanged.
        /// </summary>
        async Task ToggleIsFavoriteStatus()
        {
            await _favoriteStrategyProvidersService.ToggleIsFavorite(_strategyProvider, _cancellationToken.PublicToken).HandleCancellation();

            if (_cancellationToken.IsCanceled)
                return;

            _isFavoriteField.Refresh();
        }

        void ShareLink()
        {
            _strategyProviderShareLinkService.Share(_strategyProvider);
        }

        void ShowStrategyProviderDetails()
        {
            // Navigates by id only; the details screen receives no other data from this row.
            _navigationService.Push(typeof(StrategyProviderDetailsTabbedViewModel), StrategyProviderDetailsTabbedViewModelParameters.Create(_strategyProvider.Id));
        }

        public void Dispose()
        {
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {this.GetType().Name}");
                return;
            }

            _disposed = true;

            // Subscriptions are removed before the token is cancelled and the children are
            // disposed, so no event reaches a half-disposed row.
            _favoriteStrategyProvidersService.IsReadyChanged -= OnFavoriteStrategyProvidersServiceIsReadyChanged;
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            _strategyProvider.IsFavoriteChanged -= OnIsFavoriteStatusChanged;
            _cancellationToken.Cancel();
            ShareCommand.Dispose();
            ShowDetailsCommand.Dispose();
            RoiChartViewModel.Dispose();
            MainDetailsViewModel.Dispose();
            ToggleIsFavoriteStatusCommand.Dispose();
        }
    }
}
