/*
 * Base for a positions tab. It filters the repository's positions and aggregated positions and
 * turns them into sorted view model collections, which it exposes for the UI thread. From these it
 * derives the position count, badge text, close-command visibility and which of the table or
 * aggregated view is shown. Plain positions are ordered newest entry time first; aggregated
 * positions are ordered by symbol name. Change events from the sorted collection, the filtered
 * collection, the count field, the repository's loading flag and the aggregated-mode service drive
 * Refresh calls on the calculated fields. Dispose unsubscribes these handlers and then disposes
 * the owned collections and commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using MvvmCross.Platform.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Positions;

public abstract class PositionsTabViewModelBase : Base.TabOrScreenViewModel, IPositionsTabViewModel
{
    private readonly ICalculatedField<string> _badgeText;
    private readonly ICalculatedField<bool> _isClosePositionsCommandVisible;
    private readonly ICalculatedField<bool> _isShowingAggregatedPositions;
    private readonly ICalculatedField<bool> _isShowingPositionsTableView;
    private readonly IMobileAggregatedPositionModeService _mobileAggregatedPositionModeService;
    private readonly IPositionRepository _positionRepository;
    private readonly ICalculatedField<int> _positionsCount;
    private readonly IRepositoryItemsFilter<IPosition> _positionsFilter;
    private readonly ISortedViewModelCollection<IPositionViewModel> _sortedPositionsViewModelCollection;
    private readonly IPositionsTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;


    /// <summary>
    /// Protected so derived tabs can read the filtered sets; the base Dispose disposes both, so
    /// derived classes must not dispose them again.
    /// </summary>
    protected readonly IFilteredRepositoryItemsCollection<IAggregatedPosition> FilteredAggregatedPositions;
    protected readonly IFilteredRepositoryItemsCollection<IPosition> FilteredPositions;

    protected PositionsTabViewModelBase(IRepositoryItemsFilter<IPosition> positionsFilter,
        IRepositoryItemsFilter<IAggregatedPosition> aggregatedPositionsFilter,
        ICreateMarketOrderViewModelParametersFactory createOrderViewModelParametersFactory,
        IPositionRepository positionRepository,
        IAggregatedPositionRepository aggregatedPositionRepository,
        Core.Container.IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
        Core.Container.IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
        Core.Container.IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
        IViewModelCollectionFactory viewModelCollectionFactory,
        IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
        IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,
        Core.Container.IFactory<IPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProvider,
        ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
        IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
        Core.Container.IFactory<IRepositoryItemsFilter<IPosition>,
            IMobileCommand> navigateToClosePositionsCommandFactory)
    {
        _positionsFilter = positionsFilter;
        _positionRepository = positionRepository;
        _mobileAggregatedPositionModeService = mobileAggregatedPositionModeService;
        _mobileAggregatedPositionModeService.Changed += OnMobileAggregatedPositionModeServiceChanged;
        LoadingStatusViewModel = loadingStatusViewModelFactory.Create(positionRepository);


        // Built from the filter the derived class passes in; the same filter instance is handed to
        // the close-positions command factory below, so that command works on the positions this
        // tab lists.
        FilteredPositions = filteredRepositoryItemsCollectionFactory
            .Create(positionRepository.Positions, _positionsFilter);
        FilteredPositions.Changed += FilteredPositionsChanged;

        FilteredAggregatedPositions = filteredRepositoryItemsCollectionFactory
            .Create(aggregatedPositionRepository.Positions, aggregatedPositionsFilter);

        // The lambda swaps its arguments, which reverses CompareEntryTime. Example: a at 10:00 and
        // b at 11:00 gives CompareEntryTime(b, a) = 1, so b (newer) sorts first. A position with
        // no entry time compares as smaller than one with a time, so it sorts ahead of all timed
        // positions.
        var comparer = new ItemsRelayComparer<IPositionViewModel>(
            (first, second) => CompareEntryTime(second, first));

        // The match predicate pairs a model with a view model only when that view model wraps the
        // exact same position instance, by reference.
        _sortedPositionsViewModelCollection = viewModelCollectionFactory.CreateSorted(FilteredPositions,
            positionsViewModelFactory.Create, (model, viewModel) => ReferenceEquals(model, viewModel.Position),
            comparer);

        _sortedPositionsViewModelCollection.Changed += PositionsChanged;

        Positions = _sortedPositionsViewModelCollection.AsUIThreadCollection();

        var aggregatedComparer = new ItemsRelayComparer<IAggregatedPositionViewModel>(CompareAggregatedPositions);

        var aggregatedPositionsViewModelCollection = viewModelCollectionFactory
            .CreateSorted(FilteredAggregatedPositions,
                aggregatedPositionsViewModelFactory.Create,
                (model, viewModel) => ReferenceEquals(model, viewModel.AggregatedPosition), aggregatedComparer);

        // The sorted aggregated view models are wrapped in an expandable adapter, and that adapter
        // is what the UI-thread collection exposes.
        var aggregatedPositions = expandableCollectionAdapterFactory.Create<object>(aggregatedPositionsViewModelCollection);

        AggregatedPositions = aggregatedPositions.AsUIThreadCollection();

        ClosePositionsCommand = navigateToClosePositionsCommandFactory.Create(_positionsFilter);

        ActionButtonCommand = createOrderActionButtonCommandFactory.Create(createOrderViewModelParametersFactory);

        _isClosePositionsCommandVisible =
            this.CreateCalculatedField(nameof(IsClosePositionsCommandVisible),
                CalculateIsClosePositionsCommandVisible);

        // The count comes from the sorted view model collection, not from the filtered models, so
        // it follows what the list actually holds.
        _positionsCount = this.CreateCalculatedField(nameof(PositionsCount),
            () => _sortedPositionsViewModelCollection.Count());
        // The badge text is derived from the count, so a count change must refresh it.
        _positionsCount.Changed += OnPositionsCountChanged;

        _badgeText = this.CreateCalculatedField(nameof(BadgeText), CalculatePositions);

        // Both flags are false while the repository is loading; once loading ends, exactly one is
        // true, chosen by the aggregated-mode setting.
        _isShowingPositionsTableView =
            this.CreateCalculatedField(nameof(IsShowingPositionsTableView),
                () => !positionRepository.IsLoading && !mobileAggregatedPositionModeService.IsAggregatedModeEnabled);

        _isShowingAggregatedPositions =
            this.CreateCalculatedField(nameof(IsShowingAggregatedPositions),
                () => !positionRepository.IsLoading && mobileAggregatedPositionModeService.IsAggregatedModeEnabled);

        positionRepository.IsLoadingChanged += OnIsLoadingChanged;

        _tabToolbarItemsProvider = positionsTabViewModelToolbarItemsProvider.Create();
    }

    public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
        _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

    public string AnalyticScreenId => nameof(Positions);
    public string TabInfoMessage => null;

    public string ClosePositionsCommandText => MobileStrings.ClosePositions + "...";

    public bool IsShowingPositionsTableView => _isShowingPositionsTableView.Value;

    public bool IsShowingAggregatedPositions => _isShowingAggregatedPositions.Value;

    public UIThreadCollection<IPositionViewModel> Positions { get; }

    public IExpandableCollectionAdapter AggregatedPositions { get; }

    public IMobileCommand ClosePositionsCommand { get; }

    public bool IsClosePositionsCommandVisible => _isClosePositionsCommandVisible.Value;

    public ILoadingStatusViewModel LoadingStatusViewModel { get; }

    public string Title => MobileStrings.Positions;

    public int PositionsCount => _positionsCount.Value;

    public ActionButtonCommand ActionButtonCommand { get; }

    public virtual string BadgeText => _badgeText.Value;

    /// <summary>
    /// Returns the count as text, for example "3", or null when there are no positions, so no badge
    /// number is shown.
    /// </summary>
    private string CalculatePositions()
    {
        int positionsCount = _positionsCount.Value;

        return positionsCount > 0 ? positionsCount.ToString() : null;
    }

    private void OnPositionsCountChanged()
    {
        _badgeText.Refresh();
    }

    /// <summary>
    /// A mode switch only changes which view is visible, so just the two visibility flags are
    /// refreshed.
    /// </summary>
    private void OnMobileAggregatedPositionModeServiceChanged(bool obj)
    {
        _isShowingAggregatedPositions.Refresh();
        _isShowingPositionsTableView.Refresh();
    }

    private void OnIsLoadingChanged()
    {
        _isShowingAggregatedPositions.Refresh();
        _isShowingPositionsTableView.Refresh();
    }

    /// <summary>
    /// Shown only with two or more positions; with one or none the command is hidden.
    /// </summary>
    private bool CalculateIsClosePositionsCommandVisible() => _sortedPositionsViewModelCollection.Count > 1;

    /// <summary>
    /// Refreshes everything that depends on the list's contents: the close-command visibility, the
    /// count and the badge text.
    /// </summary>
    private void PositionsChanged()
    {
        _isClosePositionsCommandVisible.Refresh();
        _positionsCount.Refresh();
        _badgeText.Refresh();
    }

    private void FilteredPositionsChanged()
    {
        PositionsChanged();
    }

    /// <summary>
    /// A null EntryTime or a null Value both count as missing. When first has no time the result is
    /// 1, even if second has none too. Otherwise, when only second has no time, the result is -1.
    /// </summary>
    private static int CompareEntryTime(IPositionViewModel first, IPositionViewModel second)
    {
        if (first.EntryTime?.Value is not { } firstEntryTime)
        {
            return 1;
        }

        return second.EntryTime?.Value is not { } secondEntryTime
            ? -1
            : firstEntryTime.CompareTo(secondEntryTime);
    }

    /// <summary>
    /// Ordinal comparison goes by character code, so upper-case names sort before lower-case ones,
    /// for example "B" before "a".
    /// </summary>
    private static int CompareAggregatedPositions(IAggregatedPositionViewModel first,
        IAggregatedPositionViewModel second) =>
        string.Compare(first.SymbolName, second.SymbolName, StringComparison.Ordinal);

    /// <summary>
    /// Detaches each event handler first, so no Refresh runs against collections that are already
    /// disposed. It then disposes the commands, the filter (if it is disposable), the collections
    /// and the toolbar provider.
    /// </summary>
    public virtual void Dispose()
    {
        _mobileAggregatedPositionModeService.Changed -= OnMobileAggregatedPositionModeServiceChanged;

        _sortedPositionsViewModelCollection.Changed -= PositionsChanged;

        _positionRepository.IsLoadingChanged -= OnIsLoadingChanged;

        _positionsCount.Changed -= OnPositionsCountChanged;

        FilteredPositions.Changed -= FilteredPositionsChanged;

        LoadingStatusViewModel.Dispose();

        ClosePositionsCommand.Dispose();

        _positionsFilter.DisposeIfDisposable();

        Positions.Dispose();
        AggregatedPositions.Dispose();
        _tabToolbarItemsProvider.Dispose();

        FilteredPositions.Dispose();
        FilteredAggregatedPositions.Dispose();

        ActionButtonCommand.Dispose();
    }
}
