/*
 * Drives a find-and-add symbol page that shows enabled symbols either as a grouped tree or, once
 * the user types, as a flat list filtered and ranked by that text. Typing sets FilterText, which
 * pushes the text into the page's filter; the filter's Changed event hides the grouped tree
 * whenever the text is non-empty, and the filtered collection and the ranking comparer both read
 * that same filter. InitializeAsync must run before the lists exist: it starts the lazy symbol
 * load, stores the selection mode handed to new rows and builds both collections. When the
 * repository turns ready the grouped tree is rebuilt and IsLoading refreshed, and the page closes
 * itself on Apply or whenever the current watchlist changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TestTools.Logs;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// PerDependency, so each navigation to the screen gets its own instance with its own filter
    /// and subscriptions.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IFindAndAddSymbolTreeViewModel), typeof(FindAndAddSymbolTreeViewModel))]
    public class FindAndAddSymbolTreeViewModel : PageViewModel<FindAndAddSymbolTreeViewModelParameters>,
        IFindAndAddSymbolTreeViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FindAndAddSymbolTreeViewModel");

        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IConsoleCommandService _consoleCommandService;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        /// <summary>
        /// One filter instance is shared by the flat-list collection, the sort comparer and the
        /// tree visibility check, so a single Text change affects all three.
        /// </summary>
        private readonly ILightSymbolsFilter _filter;
        /// <summary>
        /// Enabled symbols that pass _filter; this is the source of the sorted flat list.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollection<ILightSymbol> _filteredSymbolModels;
        private readonly IMobileThreadSafeField<string> _filterText;
        private readonly ICalculatedField<bool> _isLoading;
        private readonly ILazyLightSymbolRepository _lazyLightSymbolRepository;
        private readonly ILightSymbolViewModelFactory _lightSymbolViewModelFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INavigationService _navigationService;
        private readonly ISymbolViewModelsGroupService _symbolViewModelsGroupService;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private bool _areGroupedSymbolsVisible;
        /// <summary>
        /// Raw grouped adapter, kept so DisposeGroupedSymbols can reach the row view models in its
        /// original collection; GroupedSymbols exposes the UI-thread wrapper held in
        /// _threadSafeGroupedSymbols.
        /// </summary>
        private IExpandableCollectionAdapter _groupedSymbols;
        private SymbolSelection _symbolSelection;
        private IExpandableCollectionAdapter _threadSafeGroupedSymbols;
        /// <summary>
        /// Null until InitializeAsync runs, which is why Dispose uses a null-conditional call on
        /// it.
        /// </summary>
        private UIThreadCollection<ILightSymbolViewModel> _uiThreadSymbolViewModels;

        public FindAndAddSymbolTreeViewModel(
            ILazyLightSymbolRepository lazyLightSymbolRepository,
            ILightSymbolViewModelFactory lightSymbolViewModelFactory,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IFactory<ILightSymbolsFilter> symbolsFilterFactory,
            ISymbolViewModelsGroupService symbolViewModelsGroupService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            INavigationService navigationService,
            IConsoleCommandService consoleCommandService,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        ) : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _consoleCommandService = consoleCommandService;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _lazyLightSymbolRepository = lazyLightSymbolRepository;
            _symbolViewModelsGroupService = symbolViewModelsGroupService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _filter = symbolsFilterFactory.Create();
            // The flat list draws from EnabledSymbols through _filter, while the grouped tree in
            // InitializeSymbolList draws from EnabledSymbols with no text filter.
            _filteredSymbolModels = filteredRepositoryItemsCollectionFactory.Create(
                _lazyLightSymbolRepository.EnabledSymbols,
                _filter);
            _lightSymbolViewModelFactory = lightSymbolViewModelFactory;
            _currentWatchlistRepository = currentWatchlistRepository;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _navigationService = navigationService;
            ClearFilterCommand = new MobileRelayCommand(ClearFilter);
            // Changes to FilterText are reported to OnFilterTextChanged with the new value.
            _filterText = MobileThreadSafeFields.CreateMutable<string>(this, OnFilterTextChanged);

            // IsLoading is true while the repository is not ready;
            // OnSymbolRepositoryIsReadyChanged calls Refresh so bindings see the transition.
            _isLoading = this.CreateCalculatedField("IsLoading", () => !_lazyLightSymbolRepository.IsReady);
            _cancellationToken = privateCancellationTokenFactory.Create();

            _filter.Changed += OnFilterChanged;

            _lazyLightSymbolRepository.IsReadyChanged += OnSymbolRepositoryIsReadyChanged;

            // Sets the initial tree visibility from the filter's starting text, before any Changed
            // event has fired.
            UpdateAreGroupedSymbolsVisible();

            _currentWatchlistRepository.CurrentChanged += OnCurrentWatchlistChanged;

            ApplyCommand = new MobileRelayCommand(Apply);
        }

        public IMobileCommand ApplyCommand { get; }

        public override string AnalyticScreenId => "FindAndAddSymbols";

        public override string Title => _brokerSpecificStringsProvider.FindAndAddSymbolsPageTitle;

        public IEnumerable<ILightSymbolViewModel> Symbols => _uiThreadSymbolViewModels;

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, including null when grouping
        /// yields nothing.
        /// </summary>
        public IExpandableCollectionAdapter GroupedSymbols
        {
            get => _threadSafeGroupedSymbols;
            private set
            {
                _threadSafeGroupedSymbols = value;

                RaisePropertyChanged(nameof(GroupedSymbols));
            }
        }

        public bool AreGroupedSymbolsVisible
        {
            get => _areGroupedSymbolsVisible;
            private set
            {
                // The equality check means edits that keep the text empty, or keep it non-empty,
                // raise nothing.
                if (_areGroupedSymbolsVisible == value)
                    return;

                _areGroupedSymbolsVisible = value;

                RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
            }
        }

        public string FilterText
        {
            get => _filterText.Get();
            set => _filterText.Set(value);
        }

        public IMobileCommand ClearFilterCommand { get; }

        public bool IsLoading => _isLoading.Value;

        public string FindSymbolHint => _brokerSpecificStringsProvider.FindSymbolHint;

        protected override async Task InitializeAsync(FindAndAddSymbolTreeViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            // The repository loads only when asked; IsLoading shows until it is ready.
            _lazyLightSymbolRepository.LoadItemsIfNeeded();
            await base.InitializeAsync(parameters, cancellationToken);

            // Stored before InitializeSymbols so the rows built there get the requested selection
            // mode.
            _symbolSelection = parameters.SymbolSelection;

            InitializeSymbols();
        }

        private void OnCurrentWatchlistChanged()
        {
            _navigationService.Close(this);
        }

        private void Apply()
        {
            _navigationService.Close(this);
        }

        /// <summary>
        /// Shared row builder for both the sorted list and the grouped tree; each row gets this
        /// page as its parent, which the row closes when it opens a symbol overview.
        /// </summary>
        private ILightSymbolViewModel CreateViewModel(ILightSymbol symbol)
        {
            return _lightSymbolViewModelFactory.Create(symbol, _symbolSelection, this);
        }

        private void OnFilterTextChanged(string latestValue)
        {
            // The filter raises Changed only when the value differs, and that event drives the
            // tree visibility update.
            _filter.Text = latestValue;

            // The same text is also offered to the console command service on every change.
            _consoleCommandService.TryToExecute(latestValue);
        }

        private void UpdateAreGroupedSymbolsVisible()
        {
            // The grouped tree shows only while the filter text is null or empty; typing one
            // character hides it in favour of the filtered flat list.
            AreGroupedSymbolsVisible = _filter.Text.IsNullOrEmpty();
        }

        private void OnFilterChanged()
        {
            UpdateAreGroupedSymbolsVisible();
        }

        private void OnSymbolRepositoryIsReadyChanged()
        {
            // The tree is rebuilt only on the transition to ready, while IsLoading is refreshed on
            // either transition.
            if (_lazyLightSymbolRepository.IsReady)
                InitializeSymbolList();

            _isLoading.Refresh();
        }

        private void ClearFilter()
        {
            // Null clears the filter text; the filter then treats it as empty and passes every
            // symbol.
            FilterText = null;
        }

        private void InitializeSymbols()
        {
            // The third argument tells the sorted collection which row belongs to which symbol
            // model, and the comparer orders rows by the live filter text.
            var symbolsCollection = _viewModelCollectionFactory.CreateSorted(
                _filteredSymbolModels,
                CreateViewModel,
                (model, viewModel) => model == viewModel.Symbol,
                GetRelevantSortedComparer(_filter));

            _uiThreadSymbolViewModels = symbolsCollection.AsUIThreadCollection();

            InitializeSymbolList();

            // Raises change for every property so bindings re-read Symbols, GroupedSymbols and the
            // rest after the collections were replaced.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Ranks rows by how they match the filter text, which is read at each comparison: names
        /// starting with it first, then names containing it elsewhere, then the rest, each tier in
        /// ordinal name order. With text "us", USDJPY starts with it and ranks first, AUDUSD only
        /// contains it and comes next, and a name matched only through description or tags comes
        /// last. Null or whitespace-only text gives plain ordinal order by name.
        /// </summary>
        private static ItemsRelayComparer<ILightSymbolViewModel> GetRelevantSortedComparer(ILightSymbolsFilter filter)
        {
            return new ItemsRelayComparer<ILightSymbolViewModel>((left, right) =>
            {
                if (string.IsNullOrWhiteSpace(filter.Text))
                    return string.CompareOrdinal(left.Name, right.Name);

                if (left.Name.StartsWith(filter.Text, StringComparison.OrdinalIgnoreCase) &&
                    !right.Name.StartsWith(filter.Text, StringComparison.OrdinalIgnoreCase))
                    return -1;

                if (!left.Name.StartsWith(filter.Text, StringComparison.OrdinalIgnoreCase) &&
                    right.Name.StartsWith(filter.Text, StringComparison.OrdinalIgnoreCase))
                    return 1;

                if (left.Name.IndexOf(filter.Text, StringComparison.OrdinalIgnoreCase) >= 0 &&
                    right.Name.IndexOf(filter.Text, StringComparison.OrdinalIgnoreCase) < 0)
                    return -1;

                if (left.Name.IndexOf(filter.Text, StringComparison.OrdinalIgnoreCase) < 0 &&
                    right.Name.IndexOf(filter.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return 1;

                // Both names fall in the same tier, so ordinal name order decides.
                return string.CompareOrdinal(left.Name, right.Name);
            });
        }

        private void InitializeSymbolList()
        {
            var stopWatch = new System.Diagnostics.Stopwatch();

            stopWatch.Start();

            // Disposes the previous tree's rows and wrapper before building, since this runs again
            // each time the repository turns ready.
            DisposeGroupedSymbols();

            // Groups all enabled symbols without the text filter; the tree is just hidden while a
            // filter is typed.
            var groupedSymbolList = _symbolViewModelsGroupService.Group(
                _lazyLightSymbolRepository.EnabledSymbols,
                CreateViewModel);

            // A null grouping leaves both the raw and the exposed tree null, which
            // DisposeGroupedSymbols tolerates through its null checks.
            if (groupedSymbolList != null)
            {
                _groupedSymbols = _expandableCollectionAdapterFactory.Create<object>(groupedSymbolList);
                // The view binds to the UI-thread wrapper, not to the raw adapter.
                GroupedSymbols = _groupedSymbols.AsUIThreadCollection();
            }
            else
            {
                _groupedSymbols = null;
                GroupedSymbols = null;
            }

            stopWatch.Stop();

            // The logged time covers disposal, grouping and row creation.
            _logger.Info($"Initialized symbol list in {stopWatch.Elapsed}");
        }

        private void DisposeGroupedSymbols()
        {
            // Rows in the raw tree were created by CreateViewModel, so each disposable one is
            // disposed here before the UI-thread wrapper; both steps are skipped when no tree
            // exists.
            _groupedSymbols?.OriginalCollection?.OfType<IDisposable>().DisposeAll();

            _threadSafeGroupedSymbols?.Dispose();
        }

        public override void Dispose()
        {
            // Unsubscribes first so no watchlist, repository or filter event reaches a page that
            // is being torn down.
            _currentWatchlistRepository.CurrentChanged -= OnCurrentWatchlistChanged;

            _lazyLightSymbolRepository.IsReadyChanged -= OnSymbolRepositoryIsReadyChanged;

            _filter.Changed -= OnFilterChanged;

            _cancellationToken.Cancel();

            ApplyCommand.Dispose();

            ClearFilterCommand.Dispose();

            _filterText.Dispose();

            DisposeGroupedSymbols();

            _filteredSymbolModels.Dispose();

            // Null-conditional because this list exists only after InitializeAsync.
            _uiThreadSymbolViewModels?.Dispose();

            // Base disposal runs last, after this page's own resources.
            base.Dispose();
        }
    }
}
