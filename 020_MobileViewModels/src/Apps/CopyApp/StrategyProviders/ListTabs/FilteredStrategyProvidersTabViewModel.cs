/*
 * Builds the filtered strategies tab by mirroring one shared IFilteredStrategyProviderRepository
 * into UI state: a UI-thread collection of item view models, a "no strategies found" flag, a
 * card/list view-mode flag and an optional footer. Repository and view-mode events drive refreshes
 * of these values, and the footer exists only while the repository holds at least one provider.
 * Text typed into the search view model is copied into the filter settings storage. Show-more
 * requests go to the repository's paged loading, and all of it is cancelled by the instance token.
 * Dispose removes every subscription, clears the stored search text and disposes the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Common.Domain.Repositories;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFilteredStrategyProvidersTabViewModel))]
    public sealed class FilteredStrategyProvidersTabViewModel : TabOrScreenViewModel, IFilteredStrategyProvidersTabViewModel
    {
        readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
        readonly IFilteredStrategySortingNotificationService _filteredStrategySortingNotificationService;
        readonly IFactory<IStrategyProvidersTabFooterViewModel> _footerViewModelFactory;
        /// <summary>
        /// Read once from _instanceCancellationTokenSource and handed to every LoadMoreAsync call,
        /// so cancelling the source in Dispose stops a page load that is still running.
        /// </summary>
        readonly CancellationToken _instanceCancellationToken;
        readonly CancellationTokenSource _instanceCancellationTokenSource;
        readonly ICalculatedField<bool> _isNoStrategiesFoundTextVisibleField;
        readonly ICalculatedField<bool> _isViewModeUseCardField;
        readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;
        /// <summary>
        /// Null while the repository has no providers; UpdateFooterViewModel is the only writer.
        /// </summary>
        IStrategyProvidersTabFooterViewModel _footerViewModel;

        public FilteredStrategyProvidersTabViewModel(IFilteredStrategyProviderRepository filteredStrategyProviderRepository,
            IViewModelCollectionFactory viewModelCollectionFactory, IFactory<IStrategyProvider, IStrategyProviderListItemViewModel> viewModelFactory,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IFactory<IStrategyProvidersTabFooterViewModel> footerViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory, IStrategyProvidersViewModeService strategyProvidersViewModeService,
            IFactory<IStrategyProvidersSearchToolbarItemViewModel> strategyProvidersSearchToolbarItemViewModelFactory,
            IFactory<IStrategyProvidersToolbarMenuItemViewModel> strategyProvidersMenuItemViewModelFactory,
            IFactory<IStrategyProvidersTabSearchViewModel> strategyProvidersTabSearchViewModelFactory,
            IFilteredStrategySortingNotificationService filteredStrategySortingNotificationService,
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage)
        {
            AnalyticScreenId = "StrategyProviders";
            Title = MobileStrings.Strategies;
            _strategyProvidersViewModeService = strategyProvidersViewModeService;
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
            _instanceCancellationTokenSource = new CancellationTokenSource();
            _footerViewModelFactory = footerViewModelFactory;
            _filteredStrategySortingNotificationService = filteredStrategySortingNotificationService;
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;
            // The field depends on the repository, so it is created only after
            // _filteredStrategyProviderRepository is assigned. It is true only when the repository
            // is ready, not loading and empty. For example, during the first load IsReady is
            // false, so the text stays hidden until an empty result has actually arrived.
            _isNoStrategiesFoundTextVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsNoStrategiesFoundTextVisible), () =>
                _filteredStrategyProviderRepository.IsReady && !_filteredStrategyProviderRepository.IsLoading &&
                _filteredStrategyProviderRepository.StrategyProviders.IsEmpty());
            // Mirrors the view-mode service's UseCard value and is re-read only when
            // OnViewModeUseCardChanged calls Refresh.
            _isViewModeUseCardField = CalculatedFields.CreateCalculatedField(this, nameof(IsViewModeUseCard), () => _strategyProvidersViewModeService.UseCard);

            // The search item comes first, then the menu item; both are disposed together by
            // DisposeAll in Dispose.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                strategyProvidersSearchToolbarItemViewModelFactory.Create(),
                strategyProvidersMenuItemViewModelFactory.Create()
            };

            ShowMoreCommand = mobileRelayCommandFactory.Create(ShowMoreStrategyProviders);

            // One IStrategyProviderListItemViewModel is created through viewModelFactory.Create
            // for each provider in the repository's collection, and the result is exposed as a
            // UIThreadCollection that is disposed last in Dispose.
            StrategyProviders = viewModelCollectionFactory
                .Create(_filteredStrategyProviderRepository.StrategyProviders, viewModelFactory.Create)
                .AsUIThreadCollection();

            SearchViewModel = strategyProvidersTabSearchViewModelFactory.Create();
            // The loading status view model takes the repository itself as its
            // ILoadingStatusProvider.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(_filteredStrategyProviderRepository);

            // Each handler added here is removed in Dispose. The repository and services hold
            // delegates to this instance, so a missing removal keeps the tab reachable after it
            // closes.
            _filteredStrategyProviderRepository.StrategyProviders.Changed += OnStrategyProvidersChanged;
            _filteredStrategyProviderRepository.SortingApplied += OnSortingApplied;
            _filteredStrategyProviderRepository.IsLoadingChanged += RefreshNoStrategiesFoundTextVisibility;
            _filteredStrategyProviderRepository.IsReadyChanged += RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged += OnViewModeUseCardChanged;

            SearchViewModel.SearchTextChanged += SetSearchText;

            // Runs once at the end of construction, so a repository that already holds providers
            // gets its footer without waiting for a Changed event.
            UpdateFooterViewModel();
        }

        public bool IsNoStrategiesFoundTextVisible => _isNoStrategiesFoundTextVisibleField.Value;

        public bool IsViewModeUseCard => _isViewModeUseCardField.Value;

        public UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        public string AnalyticScreenId { get; }

        public IMobileCommand ShowMoreCommand { get; }

        public string Title { get; }

        public string TabInfoMessage => null;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public IStrategyProvidersTabFooterViewModel FooterViewModel
        {
            get => _footerViewModel;
            private set
            {
                // Skips RaisePropertyChanged when the same instance, or null, is assigned again.
                if (_footerViewModel == value)
                    return;

                _footerViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// A change to the provider list can change both emptiness and the footer, so both are
        /// updated.
        /// </summary>
        void OnStrategyProvidersChanged()
        {
            _isNoStrategiesFoundTextVisibleField.Refresh();
            UpdateFooterViewModel();
        }

        void RefreshNoStrategiesFoundTextVisibility()
        {
            _isNoStrategiesFoundTextVisibleField.Refresh();
        }

        /// <summary>
        /// Sorting applied by the repository only shows a notification here; the collection itself
        /// updates through its Changed event.
        /// </summary>
        void OnSortingApplied()
        {
            _filteredStrategySortingNotificationService.ShowNotification();
        }

        void OnViewModeUseCardChanged()
        {
            _isViewModeUseCardField.Refresh();
        }

        /// <summary>
        /// The footer is created once and kept while the list is non-empty. For example, going from
        /// 0 to 20 providers creates it, going from 20 to 40 keeps the same instance, and a filter
        /// that leaves 0 sets it to null.
        /// </summary>
        void UpdateFooterViewModel()
        {
            if (_filteredStrategyProviderRepository.StrategyProviders.Any())
            {
                if (FooterViewModel != null)
                    return;

                FooterViewModel = _footerViewModelFactory.Create();
            }
            else
            {
                FooterViewModel = null;
            }
        }

        /// <summary>
        /// Async void because it is the body of ShowMoreCommand. The guard drops the request when
        /// there is nothing more to load or a load is already running, so taps cannot start
        /// overlapping loads.
        /// </summary>
        async void ShowMoreStrategyProviders()
        {
            if (!_filteredStrategyProviderRepository.CanLoadMore || _filteredStrategyProviderRepository.IsLoading)
                return;

            await _filteredStrategyProviderRepository.LoadMoreAsync(_instanceCancellationToken);
        }

        /// <summary>
        /// Does nothing when the text equals the stored one, which avoids applying identical
        /// settings again. Otherwise it builds an immutable copy of the current settings with only
        /// the search text replaced and applies that copy.
        /// </summary>
        void SetSearchText(string searchText)
        {
            if (_strategyProvidersFilterSettingsStorage.CurrentSettings.SearchText == searchText)
                return;

            var newSettings = _strategyProvidersFilterSettingsStorage.CurrentSettings.ToImmutable().WithSearchText(searchText);
            _strategyProvidersFilterSettingsStorage.ApplySettings(newSettings);
        }

        /// <summary>
        /// Unsubscribes first so that none of the following steps call back into this instance.
        /// </summary>
        public void Dispose()
        {
            _filteredStrategyProviderRepository.StrategyProviders.Changed -= OnStrategyProvidersChanged;
            _filteredStrategyProviderRepository.SortingApplied -= OnSortingApplied;
            _filteredStrategyProviderRepository.IsLoadingChanged -= RefreshNoStrategiesFoundTextVisibility;
            _filteredStrategyProviderRepository.IsReadyChanged -= RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged -= OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged -= SetSearchText;

            // The handler was removed above, so the stored search text is reset directly. This
            // keeps a closed tab's search from remaining in the shared filter settings.
            SetSearchText(string.Empty);

            // Cancels before the children are disposed, so a pending LoadMoreAsync sees
            // cancellation.
            _instanceCancellationTokenSource.CancelAndDispose();

            FooterViewModel?.Dispose();

            ShowMoreCommand.Dispose();
            LoadingStatusViewModel.Dispose();
            SearchViewModel.Dispose();
            TabToolbarItemViewModelCollection.DisposeAll();
            StrategyProviders.Dispose();
        }

    }
}
