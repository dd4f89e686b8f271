/*
 * Top-level balance-line view model. It creates and owns the five page view models and exposes
 * commands that step through pages via the shared IBalanceLineStateManager. The selected page, its
 * tab index and the tab count are calculated fields mirrored from the state manager and refreshed
 * on its Changed and StatesChanged events. Two visibility flags combine the persisted visibility
 * toggle, the current-screen service, the show-status-panel setting and the keyboard-based hide
 * source, and any of their events refreshes both flags. Dispose unsubscribes from every source and
 * disposes the commands and page view models this class created.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Main.BalanceLine;

[Export(InstanceKind.PerDependency, typeof (IBalanceLineViewModel))]
public class BalanceLineViewModel : Base.ViewModel, IBalanceLineViewModel, IViewModelWithRaisePropertyChanged, System.ComponentModel.INotifyPropertyChanged, IDisposable
{
    private readonly IBalanceLineShowStatusPanelSettingReporterService _balanceLineShowStatusPanelSettingReporterService;
    private readonly IBalanceLineVisibilityService _balanceLineVisibilityService;
    private readonly IBalanceLineVisibleOnCurrentScreenService _balanceLineVisibleOnCurrentScreenService;
    private readonly ICalculatedField<bool> _isVisibleField;
    private readonly ICalculatedField<bool> _isVisibleOnMainMenuField;
    private readonly IKeyboardBasedHideBalanceLineValueSource _keyboardBasedHideBalanceLineValueSource;
    private readonly ICalculatedField<int> _selectedTabIndex;
    private readonly ICalculatedField<BalanceLineState> _stateField;
    private readonly IBalanceLineStateManager _stateManager;
    private readonly ICalculatedField<int> _tabsCountField;

    public BalanceLineViewModel(IBalanceLineVisibilityService balanceLineVisibilityService, IBalanceLineVisibleOnCurrentScreenService balanceLineVisibleOnCurrentScreenService, IBalanceLineShowStatusPanelSettingReporterService balanceLineShowStatusPanelSettingReporterService, IKeyboardBasedHideBalanceLineValueSource keyboardBasedHideBalanceLineValueSource, IBuildConfiguration buildConfiguration, IBalanceLineStateManager stateManager, IFactory<IBalancePageViewModel> balancePageViewModelFactory, IFactory<IBalanceInUsdPageViewModel> balanceInUsdPageViewModelFactory, IFactory<IFreeMarginPageViewModel> freeMarginPageViewModelFactory, IFactory<ITradingSessionsPageViewModel> tradingSessionsPageViewModelFactory, IFactory<IBonusesPageViewModel> bonusesPageViewModelFactory)
    {
        _balanceLineVisibilityService = balanceLineVisibilityService;
        _balanceLineVisibleOnCurrentScreenService = balanceLineVisibleOnCurrentScreenService;
        _balanceLineShowStatusPanelSettingReporterService = balanceLineShowStatusPanelSettingReporterService;
        _keyboardBasedHideBalanceLineValueSource = keyboardBasedHideBalanceLineValueSource;
        _stateManager = stateManager;
        _selectedTabIndex = CalculatedFields.CreateCalculatedField<int>(this, "SelectedTabIndex", 
            () =>
            {
                // This is the selected page's position in the available list. For example, with
                // States [BalancePage, BalanceInUsdPage, FreeMarginPage, TradingSessionsPage] and
                // State FreeMarginPage, it is 2 while TabsCount is 4.
                return _stateManager.States.IndexOf(_stateManager.State);
            }
        );
        _stateField = CalculatedFields.CreateCalculatedField<BalanceLineState>(this, "State", 
            () =>
            {
                return _stateManager.State;
            }
        );
        _isVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, "IsVisible", 
            () =>
            {
                // All four conditions must hold: the user toggle is on, the current screen allows
                // the line, the status-panel setting is on, and the keyboard is not hiding it.
                return _balanceLineVisibilityService.IsVisible && _balanceLineVisibleOnCurrentScreenService.IsVisible && _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting && !_keyboardBasedHideBalanceLineValueSource.Value;
            }
        );
        _isVisibleOnMainMenuField = CalculatedFields.CreateCalculatedField<bool>(this, "IsVisibleOnMainMenu", 
            () =>
            {
                // Differs from IsVisible by checking the build's bottom-menu flag instead of the
                // current-screen service. buildConfiguration is only captured by this lambda and
                // has no change event here, so it is read again only when another visibility
                // source triggers a refresh.
                return _balanceLineVisibilityService.IsVisible && buildConfiguration.IsBottomMenuEnabled && _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSetting && !_keyboardBasedHideBalanceLineValueSource.Value;
            }
        );
        _tabsCountField = CalculatedFields.CreateCalculatedField<int>(this, "TabsCount", 
            () =>
            {
                return _stateManager.States.Length;
            }
        );
        // Every page view model is created here through its factory, whichever pages are currently
        // in States, and this object disposes all of them in Dispose.
        BalancePageViewModel = balancePageViewModelFactory.Create();
        BalanceInUsdPageViewModel = balanceInUsdPageViewModelFactory.Create();
        FreeMarginPageViewModel = freeMarginPageViewModelFactory.Create();
        TradingSessionsPageViewModel = tradingSessionsPageViewModelFactory.Create();
        BonusesPageViewModel = bonusesPageViewModelFactory.Create();
        // The commands only forward to the state manager or the visibility service; the resulting
        // events come back through the handlers below to refresh the fields.
        SwitchToNextPageCommand = new MobileRelayCommand(GoToNextPage, null, true);
        SwitchToPreviousPageCommand = new MobileRelayCommand(GoToPreviousPage, null, true);
        SwitchVisibilityCommand = new MobileRelayCommand(SwitchVisibility, null, true);
        // Subscriptions are made after the fields exist, because each handler refreshes them. The
        // state manager is exported as a single instance, so page changes made through any other
        // holder also reach this view model.
        _balanceLineVisibilityService.IsVisibleChanged += new Action(OnVisibilityChanged);
        _balanceLineVisibleOnCurrentScreenService.IsVisibleChanged += new Action(OnVisibilityChanged);
        _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged += new Action(OnVisibilityChanged);
        _keyboardBasedHideBalanceLineValueSource.Invalidated += new Action(KeyboardBasedHideBalanceLineValueSourceOnInvalidated);
        _stateManager.Changed += new Action(OnStateChanged);
        _stateManager.StatesChanged += new Action(OnStatesChanged);
    }

    /// <inheritdoc />
    public IBalancePageViewModel BalancePageViewModel { get; }

    /// <inheritdoc />
    public IBalanceInUsdPageViewModel BalanceInUsdPageViewModel { get; }

    /// <inheritdoc />
    public IFreeMarginPageViewModel FreeMarginPageViewModel { get; }

    /// <inheritdoc />
    public ITradingSessionsPageViewModel TradingSessionsPageViewModel { get; }

    /// <inheritdoc />
    public IBonusesPageViewModel BonusesPageViewModel { get; }

    /// <inheritdoc />
    public IMobileCommand SwitchToNextPageCommand { get; }

    /// <inheritdoc />
    public BalanceLineState State => _stateField.Value;

    /// <inheritdoc />
    public int TabsCount => _tabsCountField.Value;

    /// <inheritdoc />
    public int SelectedTabIndex => _selectedTabIndex.Value;

    /// <inheritdoc />
    public IMobileCommand SwitchVisibilityCommand { get; }

    /// <inheritdoc />
    public IMobileCommand SwitchToPreviousPageCommand { get; }

    /// <inheritdoc />
    public bool IsVisible => _isVisibleField.Value;

    /// <inheritdoc />
    public bool IsVisibleOnMainMenu => _isVisibleOnMainMenuField.Value;

    private void KeyboardBasedHideBalanceLineValueSourceOnInvalidated()
    {
        OnVisibilityChanged();
    }

    private void OnStatesChanged()
    {
        // Both fields depend on the States array. The tab index must be recomputed even when the
        // selection is unchanged, because the page's position in the list may have shifted.
        _tabsCountField.Refresh();
        _selectedTabIndex.Refresh();
    }

    private void OnStateChanged()
    {
        // The tab index is refreshed alongside State because it is derived from the selected page.
        _stateField.Refresh();
        _selectedTabIndex.Refresh();
    }

    private void SwitchVisibility()
    {
        // Flips the persisted toggle. The service raises IsVisibleChanged only on a real change,
        // and that event lands in OnVisibilityChanged.
        _balanceLineVisibilityService.IsVisible = !_balanceLineVisibilityService.IsVisible;
    }

    private void GoToNextPage()
    {
        _stateManager.NextPage();
    }

    private void GoToPreviousPage()
    {
        _stateManager.PreviousPage();
    }

    private void OnVisibilityChanged()
    {
        _isVisibleField.Refresh();
        // Both flags share three of their inputs, so every visibility event refreshes both rather
        // than working out which one changed.
        _isVisibleOnMainMenuField.Refresh();
    }

    public virtual void Dispose()
    {
        // Handlers are detached first, so events from the shared services stop reaching this
        // object before its commands and page view models are disposed.
        _balanceLineVisibilityService.IsVisibleChanged -= new Action(OnVisibilityChanged);
        _balanceLineVisibleOnCurrentScreenService.IsVisibleChanged -= new Action(OnVisibilityChanged);
        _balanceLineShowStatusPanelSettingReporterService.ShowStatusPanelSettingChanged -= new Action(OnVisibilityChanged);
        _keyboardBasedHideBalanceLineValueSource.Invalidated -= new Action(KeyboardBasedHideBalanceLineValueSourceOnInvalidated);
        _stateManager.StatesChanged -= new Action(OnStatesChanged);
        _stateManager.Changed -= new Action(OnStateChanged);
        SwitchToNextPageCommand.Dispose();
        SwitchToPreviousPageCommand.Dispose();
        SwitchVisibilityCommand.Dispose();
        BalancePageViewModel.Dispose();
        BalanceInUsdPageViewModel.Dispose();
        FreeMarginPageViewModel.Dispose();
        TradingSessionsPageViewModel.Dispose();
        BonusesPageViewModel.Dispose();
    }
}
