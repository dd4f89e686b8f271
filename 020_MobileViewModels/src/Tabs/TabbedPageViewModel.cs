/*
 * A page view model base that holds an ordered, main-thread-only list of tab view models and
 * tracks which one is selected. Derived pages add, remove or reshape the tab list, and after each
 * change a selection rule runs. A pending desired tab kind wins; otherwise the current tab is kept
 * if still listed; otherwise the first tab is chosen. The selection is stored in a thread-safe
 * field whose callback deactivates the old tab, activates the new one, reports it for screen
 * analytics and raises SelectedTabViewModelChanged. Swipe locking follows the tutorial
 * availability value and is recalculated when that source is invalidated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Tabs;

/// <typeparam name="TTabTypes">Must be enumeration.</typeparam>
public class TabbedViewModelInitParameters<TTabTypes>
{
    /// <summary>
    ///     Optional. If selected tab will not be set after InitializeAsync, required tab will be selected, when view model of
    ///     appropriate type will be added to Tabs collection.
    /// </summary>
    public TTabTypes? DesiredTabKind { get; set; }
}

/// <summary>
/// Convenience base for pages whose init parameters carry nothing but the desired tab kind.
/// </summary>
public abstract class TabbedPageViewModel<TTabKind> : TabbedPageViewModel<TabbedViewModelInitParameters<TTabKind>, TTabKind>
    where TTabKind : struct
{
    protected TabbedPageViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
        IScreenAnalyticService screenAnalyticService) : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
        tutorialAvailabilityValueSource, screenAnalyticService)
    {
    }
}

/// <typeparam name="TInitParameter">Parameters must contain property "TTabTypes? DesiredTabKind { get; }"</typeparam>
public abstract class TabbedPageViewModel<TInitParameter, TTabKind> : PageViewModel<TInitParameter>, ITabbedPageViewModel
    where TInitParameter : TabbedViewModelInitParameters<TTabKind>, new() where TTabKind : struct
{
    private readonly ICalculatedField<bool> _isSwipeLocked;
    private readonly ILogger _logger;
    private readonly IScreenAnalyticService _screenAnalyticService;
    private readonly IMobileThreadSafeField<ITabViewModel?> _selectedTabViewModelField;
    private readonly ObservableCollection<ITabViewModel?> _tabViewModels;
    private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
    /// <summary>
    /// A requested tab kind that could not be selected yet. It stays set until SetSelectedTab(Type)
    /// clears it, so later AddTabs or SetUpTabs calls retry it.
    /// </summary>
    private TTabKind? _desiredTabKind;
    /// <summary>
    /// The tab that last received OnActivated, kept so it can be deactivated when the selection
    /// moves. It is null when the selected tab does not implement ITabViewModelWithActiveState.
    /// </summary>
    private ITabViewModelWithActiveState? _lastActivatedViewModel;
    /// <summary>
    /// Created by the first AddTabs call as a UI-thread wrapper over _tabViewModels and stays null
    /// before that. SetUpTabs does not create it.
    /// </summary>
    private IUIThreadCollection<ITabViewModel?>? _tabViewModelCollection;

    protected TabbedPageViewModel(
        IMainThreadDispatcher mainThreadDispatcher,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
        ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
        IScreenAnalyticService screenAnalyticService) : base(mainThreadDispatcher, privateCancellationTokenFactory)
    {
        _logger = LoggerFactory.GetClassLogger(GetType().Name);
        _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        _screenAnalyticService = screenAnalyticService;
        FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModelFactory.Create();

        _isSwipeLocked = CalculatedFields.CreateCalculatedField(this, nameof(IsSwipeLocked), () => _tutorialAvailabilityValueSource.Value);

        // The callback's order lets derived pages react in OnSelectedTabViewModelChanged before
        // the action button and toolbar notifications go out. It also activates the new tab before
        // SelectedTabViewModelChanged is raised.
        _selectedTabViewModelField = MobileThreadSafeFields.CreateMutable<ITabViewModel?>(this, () =>
        {
            _logger.Info($"{nameof(_selectedTabViewModelField)} REFRESHED");

            OnSelectedTabViewModelChanged();
            RaisePropertyChanged(nameof(IActionButtonOwner.ActionButtonCommand));
            RaisePropertyChanged(nameof(SelectedTabToolbarItemViewModelCollection));

            Activate(SelectedTabViewModel);

            SelectedTabViewModelChanged.Raise();
        });

        _tabViewModels = new ObservableCollection<ITabViewModel?>();

        // The event keeps a reference to this page until Dispose removes the handler.
        _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityInvalidated;
    }

    public List<IToolbarItemViewModel>? SelectedTabToolbarItemViewModelCollection => SelectedTabViewModel?.TabToolbarItemViewModelCollection;

    public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

    public IUIThreadCollection<ITabViewModel?>? TabViewModelCollection
    {
        get => _tabViewModelCollection;
        private set => SetProperty(ref _tabViewModelCollection, value);
    }

    public ITabViewModel? SelectedTabViewModel
    {
        get => _selectedTabViewModelField.Get();
        set => _selectedTabViewModelField.Set(value);
    }

    public event Action? SelectedTabViewModelChanged;

    protected abstract Dictionary<TTabKind, Type> TabKindToViewModelTypeDictionary { get; }
    public override string? AnalyticScreenId => SelectedTabViewModel?.AnalyticScreenId;

    public bool IsSwipeLocked => _isSwipeLocked.Value;

    public Mobile.ViewModels.Main.ActionButton.ActionButtonCommand? ActionButtonCommand => (SelectedTabViewModel as IActionButtonOwner)?.ActionButtonCommand;

    /// <summary>
    /// Must run on the main thread. Picks the first listed tab that is an instance of the given
    /// type, so a base type matches the first tab derived from it, and throws if none matches.
    /// Clears the pending desired kind, since this explicit choice replaces it.
    /// </summary>
    public void SetSelectedTab(Type tabViewModelType)
    {
        ThreadAssert.IsMain();

        var tab = _tabViewModels.FirstOrDefault(tabViewModelType.IsInstanceOfType);
        SelectedTabViewModel = tab ?? throw new InvalidOperationException($"Can not find view model for {tabViewModelType}");
        _desiredTabKind = null;
    }

    /// <summary>
    /// The previous tab is deactivated before the new one is activated. A tab without active state
    /// is still reported for analytics when it is not null.
    /// </summary>
    private void Activate(IAnalyticIdProvider? newValue)
    {
        _lastActivatedViewModel?.OnDeactivated();
        _lastActivatedViewModel = newValue as ITabViewModelWithActiveState;
        _lastActivatedViewModel?.OnActivated();

        if (newValue != null)
        {
            _screenAnalyticService.TrackScreen(newValue.AnalyticScreenId);
        }
    }

    private void OnTutorialAvailabilityInvalidated()
    {
        _isSwipeLocked.Refresh();
    }

    /// <summary>
    /// The kind is recorded first. If the dictionary has no entry for it or no matching tab is
    /// listed yet, SetInitialSelectedTabViewModel retries it after the next AddTabs or SetUpTabs.
    /// </summary>
    protected void SetSelectedTab(TTabKind tabKind)
    {
        _desiredTabKind = tabKind;

        if (TabKindToViewModelTypeDictionary != null && TabKindToViewModelTypeDictionary.TryGetValue(tabKind, out var tabViewModelType) &&
            _tabViewModels.Any(model => tabViewModelType.IsInstanceOfType(model)))
        {
            SetSelectedTab(tabViewModelType);
        }
        else
        {
            _logger.Info($"DesiredTabKind {_desiredTabKind} will be applied on suitable tab received.");
        }
    }

    protected virtual void OnSelectedTabViewModelChanged()
    {
    }

    /// <summary>
    /// Passes the desired kind from the parameters through SetSelectedTab(TTabKind), so it is
    /// either applied now or kept pending until a matching tab arrives.
    /// </summary>
    protected override async Task InitializeAsync(TInitParameter parameters, IPublicCancellationToken cancellationToken)
    {
        ThreadAssert.IsMain();

        await base.InitializeAsync(parameters, cancellationToken);
        SetSelectedTab(parameters.DesiredTabKind);
    }

    protected void AddTabs(params ITabViewModel?[] tabs)
    {
        ThreadAssert.IsMain();

        using (SystemTrace.Measure(nameof(AddTabs)))
        {
            // Except skips tabs already listed and also drops duplicates within the arguments. For
            // example, a list [A, B] and arguments [B, C, C] add only [C] at the end.
            var addedTabs = tabs.Except(_tabViewModels).ToArray();
            _tabViewModels.AddRange(addedTabs);
            TabViewModelCollection ??= _tabViewModels.AsUIThreadCollection();
            AddChildrenForValidation(addedTabs.OfType<IViewModelWithValidation>());

            // Runs after registration, so the selection rule sees the new tabs.
            SetInitialSelectedTabViewModel();
        }
    }

    /// <summary>
    /// Makes the tab list match the given array in content and order: tabs not in the array are
    /// removed first, then missing ones are inserted and misplaced ones moved to their index.
    /// </summary>
    protected void SetUpTabs(params ITabViewModel?[] tabs)
    {
        ThreadAssert.IsMain();

        using (SystemTrace.Measure(nameof(SetUpTabs)))
        {
            // Removal happens first, so the insert pass works on a list that holds only tabs
            // belonging in the result.
            var toRemove = _tabViewModels.Where(model => !tabs.Contains(model)).ToArray();
            RemoveTabs(toRemove);

            var addedTabs = InsertTabsIfNeeded(tabs);
            AddChildrenForValidation(addedTabs.OfType<IViewModelWithValidation>());

            SetInitialSelectedTabViewModel();
        }
    }

    /// <summary>
    /// Returns only the tabs that were new, so validation children are registered once. A tab
    /// already in the list but at a different position is moved to the new index.
    /// </summary>
    private ITabViewModel?[] InsertTabsIfNeeded(ITabViewModel?[] tabs)
    {
        // Computed before the loop, because afterwards every requested tab is already in the list.
        // These are the only tabs registered for validation.
        var addedTabs = tabs.Except(_tabViewModels).ToArray();

        for (var i = 0; i < tabs.Length; i++)
        {
            var tab = tabs[i];

            if (_tabViewModels.Count > i && tab == _tabViewModels[i])
            {
                continue;
            }

            // Example: after removal the list is [A, C] and the target is [C, A]. At i=0, C is
            // found at index 1, which is above 0, so it is moved, giving [C, A]. At i=1, A is
            // already in place.
            var existingIndex = _tabViewModels.IndexOf(tab);

            // An index above i means the tab sits later in the list and is moved forward. An index
            // of -1 means the tab is new and is inserted at i.
            if (existingIndex > i)
            {
                _tabViewModels.Move(existingIndex, i);
                continue;
            }

            _tabViewModels.Insert(i, tab);
        }
        return addedTabs;
    }

    protected void RemoveTabs(params ITabViewModel?[] tabs)
    {
        ThreadAssert.IsMain();

        using (SystemTrace.Measure(nameof(RemoveTabs)))
        {
            // Tabs not in the list are ignored, so only tabs actually removed are unregistered
            // from validation.
            var removedTabs = tabs.Where(model => _tabViewModels.Contains(model)).ToArray();
            _tabViewModels.RemoveRange(removedTabs);
            RemoveChildrenFromValidation(removedTabs.OfType<IViewModelWithValidation>());

            DeselectRemovedTabViewModelIfNeeded(removedTabs);
        }
    }

    /// <summary>
    /// The pending desired kind comes first and may stay pending again if no matching tab exists.
    /// An empty list leaves the selection untouched.
    /// </summary>
    private void SetInitialSelectedTabViewModel()
    {
        if (_desiredTabKind is not null)
        {
            SetSelectedTab(_desiredTabKind.Value);
            return;
        }

        if (!_tabViewModels.Any() || _tabViewModels.Contains(SelectedTabViewModel))
        {
            return;
        }

        // A null entry at the head throws, because its type cannot be used to select a tab.
        var firstTabViewModel = _tabViewModels.First() ?? throw new InvalidOperationException();
        SetSelectedTab(firstTabViewModel.GetType());
    }

    private void DeselectRemovedTabViewModelIfNeeded(IEnumerable<ITabViewModel?> tabViewModelsToRemove)
    {
        if (!tabViewModelsToRemove.Contains(SelectedTabViewModel))
        {
            return;
        }

        // Falls back to the last remaining tab, or to null when the list is now empty. This does
        // not clear a pending desired kind.
        SelectedTabViewModel = _tabViewModels.LastOrDefault();
    }

    public override void Dispose()
    {
        // Unhooks the tutorial source and disposes the UI collection wrapper, the ribbon and the
        // selection field before base disposal. The tab view models themselves are not disposed
        // here.
        _logger.Info($"Dispose {nameof(TabbedPageViewModel<TInitParameter, TTabKind>)}. HashCode: {GetHashCode()}");

        _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityInvalidated;
        TabViewModelCollection?.Dispose();
        FluidOnBoardingRibbonViewModel.Dispose();
        _selectedTabViewModelField.Dispose();
        base.Dispose();
    }
}
