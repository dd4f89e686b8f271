/*
 * Backs the add-indicator page, which shows either indicators in groups or a flat list filtered by
 * search text. The page parameters supply the symbol name, and once the indicator collection
 * factory reports ready, both lists are built from that factory at most once and wrapped for the
 * UI thread. Changes to the filter text update the shared indicator filter that drives the flat
 * list and recompute which of the two lists is visible, while IsLoading follows the factory's
 * readiness. Readiness may arrive later through IsReadyChanged, so creation is retried from that
 * event and guarded by a flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    /// <summary>
    /// Registered per dependency, so each resolution gives a new page instance with its own filter
    /// and collections.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(AddIndicatorViewModel))]
    public class AddIndicatorViewModel : PageViewModel<AddIndicatorViewModelParameters>, IAddIndicatorViewModel
    {
        readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        /// <summary>
        /// Filtered view over the plain indicator metadata list; it stays null until the inner view
        /// models are created, which is why Dispose checks it for null.
        /// </summary>
        IFilteredRepositoryItemsCollection<IndicatorMetadata> _filteredIndicators;
        readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        readonly IMobileThreadSafeField<string> _filterText;
        readonly IIndicatorCollectionFactory _indicatorCollectionFactory;
        /// <summary>
        /// Created once per page from the injected factory; its pattern follows the filter text,
        /// and it is the same filter that _filteredIndicators is built with.
        /// </summary>
        readonly IIndicatorFilter _indicatorFilter;
        readonly IIndicatorTreeViewModelFactory _indicatorTreeViewModelFactory;
        readonly ICalculatedField<bool> _isFilteredListVisible;
        readonly ICalculatedField<bool> _isGroupedListVisible;
        readonly ICalculatedField<bool> _isLoading;
        readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        UIThreadCollection<IIndicatorItemViewModelBase> _filteredIndicatorViewModels;
        IExpandableCollectionAdapter _groupedIndicators;
        IList<IAddIndicatorGroupViewModel> _groupViewModels;
        /// <summary>
        /// Set only after both lists are built, so repeated readiness events never create them
        /// twice.
        /// </summary>
        bool _innerViewModelsCreated;
        IExpandableCollectionAdapter _mainThreadExpandableCollectionAdapter;
        string _symbolName;

        public AddIndicatorViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIndicatorCollectionFactory indicatorCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IIndicatorFilter> indicatorFilterFactory, IViewModelCollectionFactory viewModelCollectionFactory,
            IIndicatorTreeViewModelFactory indicatorTreeViewModelFactory) : base(mainThreadDispatcher,
            privateCancellationTokenFactory)
        {
            _indicatorCollectionFactory = indicatorCollectionFactory;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _indicatorFilter = indicatorFilterFactory.Create();
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _indicatorTreeViewModelFactory = indicatorTreeViewModelFactory;
            // The calculated fields are refreshed explicitly in this class: IsLoading from
            // OnGroupingServiceReadyChanged, and the two visibility fields from
            // OnFilterTextChanged and TryToCreateInnerViewModels.
            _isLoading = CalculatedFields.CreateCalculatedField(this, "IsLoading", () => !_indicatorCollectionFactory.IsReady);
            // The filter text lives in a thread-safe field whose registered change callback,
            // OnFilterTextChanged, pushes the text into the filter.
            _filterText = MobileThreadSafeFields.CreateMutable<string>(this, OnFilterTextChanged);
            _isGroupedListVisible = CalculatedFields.CreateCalculatedField(this, "IsGroupedListVisible", GetGroupedListVisibility);
            _isFilteredListVisible = CalculatedFields.CreateCalculatedField(this, "IsFilteredListVisible", GetFilteredListVisibility);
            ClearFilterCommand = new MobileRelayCommand(ClearFilter);
        }

        public bool IsLoading => _isLoading.Value;

        public string FilterText
        {
            get => _filterText.Get();
            set => _filterText.Set(value);
        }

        public UIThreadCollection<IIndicatorItemViewModelBase> FilteredIndicators
        {
            get => _filteredIndicatorViewModels;
            private set => SetProperty(ref _filteredIndicatorViewModels, value);
        }

        public bool IsGroupedListVisible => _isGroupedListVisible.Value;

        public bool IsFilteredListVisible => _isFilteredListVisible.Value;

        public IExpandableCollectionAdapter GroupedIndicators
        {
            get => _groupedIndicators;
            private set => SetProperty(ref _groupedIndicators, value);
        }

        public IMobileCommand ClearFilterCommand { get; }

        public override string Title { get; } = MobileStrings.AddIndicator;

        public override string AnalyticScreenId { get; } = "FindAndAddIndicator";

        protected override async Task InitializeAsync(AddIndicatorViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            // The symbol name is stored before the first build attempt because
            // TryToCreateInnerViewModels needs it.
            await base.InitializeAsync(parameters, cancellationToken);
            _symbolName = parameters.SymbolName;
            // Trying immediately covers a factory that is already ready, and the subscription
            // after it covers one that becomes ready later.
            TryToCreateInnerViewModels();
            _indicatorCollectionFactory.IsReadyChanged += OnGroupingServiceReadyChanged;
        }

        void ClearFilter()
        {
            // Setting null goes through the FilterText setter, so the change callback passes null
            // to the filter and refreshes visibility; null counts as empty, which makes the
            // grouped list visible.
            FilterText = null;
        }

        /// <summary>
        /// For example, once the factory is ready, FilterText null or "" shows the grouped list and
        /// "rsi" shows the filtered list; before readiness both getters return false and IsLoading
        /// computes true.
        /// </summary>
        bool GetGroupedListVisibility()
        {
            return _indicatorCollectionFactory.IsReady && _filterText.Get().IsNullOrEmpty();
        }

        bool GetFilteredListVisibility()
        {
            return _indicatorCollectionFactory.IsReady && _filterText.Get().HasChars();
        }

        void OnFilterTextChanged(string latestValue)
        {
            // The filter pattern is updated first, and then both visibility flags are recomputed
            // against the new text.
            _indicatorFilter.SetPattern(latestValue);
            _isGroupedListVisible.Refresh();
            _isFilteredListVisible.Refresh();
        }

        void TryToCreateInnerViewModels()
        {
            // Visibility is refreshed on every call, even when nothing gets built, so the flags
            // follow readiness changes.
            _isGroupedListVisible.Refresh();
            _isFilteredListVisible.Refresh();
            // Returns early while the factory is not ready or after a successful build, which
            // makes repeated calls harmless.
            if (!_indicatorCollectionFactory.IsReady || _innerViewModelsCreated)
            {
                return;
            }
            // A missing symbol name reports a development failure and leaves the flag unset, so
            // nothing is built.
            if (_symbolName == null)
            {
                DevFailStaticService.FailIfNeeded("_symbolName is null");
                return;
            }
            // Grouped side: group view models for this symbol, an expandable adapter over them,
            // and a UI-thread wrapper exposed as GroupedIndicators; the adapter and the wrapper
            // are both kept so they can be disposed.
            _groupViewModels = _indicatorCollectionFactory.CreateGroupedViewModels(_symbolName);
            _mainThreadExpandableCollectionAdapter = _expandableCollectionAdapterFactory.Create<object>(_groupViewModels);
            GroupedIndicators = _mainThreadExpandableCollectionAdapter.AsUIThreadCollection();

            // Flat side: the factory's plain metadata list, wrapped as a repository collection and
            // filtered by the shared _indicatorFilter.
            _filteredIndicators = _filteredRepositoryItemsCollectionFactory.Create(
                new RepositoryItemsCollection<IndicatorMetadata>(_indicatorCollectionFactory.CreatePlainList()),
                _indicatorFilter);

            // Each metadata entry of the filtered collection is mapped to an item view model for
            // the same symbol, and the result is exposed through a UI-thread collection.
            FilteredIndicators = _viewModelCollectionFactory.Create(_filteredIndicators,
                md => _indicatorTreeViewModelFactory.CreateItemViewModel(md, _symbolName)).AsUIThreadCollection();
            // Set last, so an early return above leaves creation open for the next ready event.
            _innerViewModelsCreated = true;
        }

        void OnGroupingServiceReadyChanged()
        {
            // IsLoading is refreshed only here, since only readiness affects it.
            _isLoading.Refresh();
            TryToCreateInnerViewModels();
        }

        public override void Dispose()
        {
            // Unsubscribing first removes the handler, so a late ready event cannot build
            // collections during or after disposal.
            _indicatorCollectionFactory.IsReadyChanged -= OnGroupingServiceReadyChanged;
            ClearFilterCommand.Dispose();
            // Every inner object is null-checked because the build may never have happened.
            GroupedIndicators?.Dispose();
            _mainThreadExpandableCollectionAdapter?.Dispose();
            _groupViewModels?.DisposeAll();
            _filteredIndicators?.Dispose();
            FilteredIndicators?.Dispose();
            _filterText.Dispose();
            base.Dispose();
        }
    }
}
