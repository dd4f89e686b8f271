/*
 * Shows the user's favorite strategy providers as a tab that can be searched, sorted by Id and
 * switched between card and list views. The repository's provider collection is wrapped in a
 * collection filtered by the search view model's filter. That collection is projected into item
 * view models, sorted by Id, and exposed through a UI-thread collection. Calculated fields hold
 * the badge count, loading state, empty-result text and view mode, and repository, search and
 * view-mode events tell them when to recompute. Dispose removes every handler the constructor
 * attached and disposes the owned collections, search view model and toolbar items.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFavoriteStrategyProvidersTabViewModel))]
    public sealed class
        FavoriteStrategyProvidersTabViewModel : TabOrScreenViewModel, IFavoriteStrategyProvidersTabViewModel
    {
        /// <summary>
        /// Source of the favorites, and of the ready and loading events that drive the calculated
        /// fields below.
        /// </summary>
        private readonly IFavoriteStrategyProviderRepository _favoriteStrategyProviderRepository;
        /// <summary>
        /// Favorites narrowed by the search filter, so the list and the empty-result text follow
        /// the search while the badge counts every favorite.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollection<IStrategyProvider> _filteredBySearchRepositoryItemsCollection;
        private readonly ICalculatedField<bool> _isLoading;
        private readonly ICalculatedField<bool> _isNoStrategiesFoundTextVisibleField;
        private readonly ICalculatedField<bool> _isViewModeUseCardField;
        private readonly ICalculatedField<string> _strategyProvidersCountBadgeTextField;
        private readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;

        /// <summary>
        /// Creates the search view model before the filtered collection because its Filter is
        /// passed in. The calculated fields read the repository and the filtered collection, so
        /// those are built first.
        /// </summary>
        public FavoriteStrategyProvidersTabViewModel(
            IFavoriteStrategyProviderRepository favoriteStrategyProviderRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IStrategyProvider, IStrategyProviderListItemViewModel> viewModelFactory,
            IStrategyProvidersViewModeService strategyProvidersViewModeService,
            IFactory<IStrategyProvidersViewModeSwitcherToolbarItemViewModel>
                strategyProvidersViewModeSwitcherToolbarItemViewModelFactory,
            IFactory<IStrategyProvidersSearchToolbarItemViewModel> strategyProvidersSearchToolbarItemViewModelFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IStrategyProvidersTabSearchViewModel> strategyProvidersTabSearchViewModelFactory)
        {
            AnalyticScreenId = "StrategyProviders";
            Title = MobileStrings.Favorites;

            _strategyProvidersViewModeService = strategyProvidersViewModeService;
            _favoriteStrategyProviderRepository = favoriteStrategyProviderRepository;
            SearchViewModel = strategyProvidersTabSearchViewModelFactory.Create();

            // The search button comes first and the card/list switcher second; Dispose disposes
            // all of them.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                strategyProvidersSearchToolbarItemViewModelFactory.Create(),
                strategyProvidersViewModeSwitcherToolbarItemViewModelFactory.Create()
            };

            _filteredBySearchRepositoryItemsCollection =
                filteredRepositoryItemsCollectionFactory.Create(_favoriteStrategyProviderRepository.StrategyProviders,
                                                                SearchViewModel.Filter);

            // True only when loading has finished and nothing matches. Ready, not loading and an
            // empty filter result shows the text. Still loading, or any match, hides it.
            _isNoStrategiesFoundTextVisibleField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsNoStrategiesFoundTextVisible),
                () => favoriteStrategyProviderRepository.IsReady
                      && !favoriteStrategyProviderRepository.IsLoading
                      && _filteredBySearchRepositoryItemsCollection.IsEmpty());

            _isViewModeUseCardField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsViewModeUseCard),
                () => _strategyProvidersViewModeService.UseCard);

            _strategyProvidersCountBadgeTextField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(BadgeText),
                CalculateStrategyProviderCount);

            // The comparer orders items by ascending Id, so the list order does not follow
            // repository order or search relevance.
            var unboundStrategyProviders = viewModelCollectionFactory
               .CreateSorted(
                    _filteredBySearchRepositoryItemsCollection,
                    viewModelFactory.Create,
                    new ItemsRelayComparer<IStrategyProviderListItemViewModel>(
                        (left, right) => left.Id.CompareTo(right.Id)));

            StrategyProviders = unboundStrategyProviders.AsUIThreadCollection();

            // Count and loading state depend on readiness and on the unfiltered collection, so
            // both events drive Refresh.
            _favoriteStrategyProviderRepository.IsReadyChanged += Refresh;
            _favoriteStrategyProviderRepository.StrategyProviders.Changed += Refresh;
            // Emptiness of the search result is checked again on every loading, readiness or
            // filter change, since it depends on all three.
            _favoriteStrategyProviderRepository.IsLoadingChanged += RefreshNoStrategiesFoundTextVisibility;
            _favoriteStrategyProviderRepository.IsReadyChanged += RefreshNoStrategiesFoundTextVisibility;
            _filteredBySearchRepositoryItemsCollection.Changed += RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged += OnViewModeUseCardChanged;
            // A new search text does not rebuild anything here; it asks the filtered collection to
            // apply the filter again, and that collection's Changed event then updates the
            // empty-result text.
            SearchViewModel.SearchTextChanged += OnSearchStringChanged;

            _isLoading = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsLoading),
                CalculateIsLoading);
        }

        public bool IsNoStrategiesFoundTextVisible => _isNoStrategiesFoundTextVisibleField.Value;

        public bool IsViewModeUseCard => _isViewModeUseCardField.Value;

        public UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        public bool IsLoading => _isLoading.Value;

        public string AnalyticScreenId { get; }
        public string Title { get; }
        /// <summary>
        /// This tab shows no info message.
        /// </summary>
        public string TabInfoMessage => null;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
        public IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        public string BadgeText => _strategyProvidersCountBadgeTextField.Value;

        /// <summary>
        /// Recomputes the badge and loading flag together because both read the same repository
        /// state.
        /// </summary>
        private void Refresh()
        {
            _strategyProvidersCountBadgeTextField.Refresh();
            _isLoading.Refresh();
        }

        /// <summary>
        /// Loading is shown only while the repository is not ready and has no items yet. Cached
        /// items that appear before readiness therefore hide the loading state.
        /// </summary>
        private bool CalculateIsLoading()
        {
            return _favoriteStrategyProviderRepository.StrategyProviders.IsEmpty()
                   && _favoriteStrategyProviderRepository.IsNotReady();
        }

        private void RefreshNoStrategiesFoundTextVisibility()
        {
            _isNoStrategiesFoundTextVisibleField.Refresh();
        }

        /// <summary>
        /// Counts all favorites, not the search result. A count of 0 gives null, so no badge shows;
        /// a count of 3 gives "3".
        /// </summary>
        private string CalculateStrategyProviderCount()
        {
            var count = _favoriteStrategyProviderRepository.StrategyProviders.Count;

            if (count <= 0)
            {
                return null;
            }

            return count.ToString();
        }

        private void OnSearchStringChanged(string searchText)
        {
            _filteredBySearchRepositoryItemsCollection.Refresh();
        }

        private void OnViewModeUseCardChanged()
        {
            _isViewModeUseCardField.Refresh();
        }

        /// <summary>
        /// Removes the same handlers the constructor attached, so the repository and services stop
        /// calling into this instance, and then disposes the objects it created.
        /// </summary>
        public void Dispose()
        {
            _favoriteStrategyProviderRepository.IsLoadingChanged -= RefreshNoStrategiesFoundTextVisibility;
            _favoriteStrategyProviderRepository.IsReadyChanged -= RefreshNoStrategiesFoundTextVisibility;
            _filteredBySearchRepositoryItemsCollection.Changed -= RefreshNoStrategiesFoundTextVisibility;
            _strategyProvidersViewModeService.UseCardChanged -= OnViewModeUseCardChanged;
            SearchViewModel.SearchTextChanged -= OnSearchStringChanged;
            _favoriteStrategyProviderRepository.IsReadyChanged -= Refresh;
            _favoriteStrategyProviderRepository.StrategyProviders.Changed -= Refresh;
            _filteredBySearchRepositoryItemsCollection.Dispose();
            SearchViewModel.Dispose();
            TabToolbarItemViewModelCollection.DisposeAll();
            StrategyProviders.Dispose();
        }
    }
}
