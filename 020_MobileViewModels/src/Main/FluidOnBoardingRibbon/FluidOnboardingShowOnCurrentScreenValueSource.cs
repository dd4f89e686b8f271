/*
 * Tells whether the ribbon belongs on the screen now shown. The value is true only when the
 * current tab view model is an instance of one of a fixed set of tab interfaces. It listens to the
 * current-tab service and to top-screen type changes, and recalculates on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
  [Export(InstanceKind.Single, typeof(IFluidOnboardingShowOnCurrentScreenValueSource))]
  public class FluidOnboardingShowOnCurrentScreenValueSource : ValueSource<bool>, IFluidOnboardingShowOnCurrentScreenValueSource
  {
    /// <summary>
    /// Matching uses IsInstanceOfType, so any class that implements one of these twelve interfaces,
    /// or derives from such a class, counts. A tab whose view model matches none of them never
    /// shows the ribbon.
    /// </summary>
    private static readonly IEnumerable<Type> _tabViewModelsWithRibbon = new[]
    {
      typeof(IWatchlistTabViewModel), 
      typeof(ISymbolOverviewMainTabViewModelBase),
      typeof(IPositionsTabViewModel), 
      typeof(IOrdersTabViewModel), 
      typeof(IHistoryTabViewModel), 
      typeof(IPriceAlertsTabViewModel),
      typeof(ITransactionsTabViewModel), 
      typeof(IMainBonusesTabViewModel),
      typeof(IAlertsSettingsTabViewModel),
      typeof(IAssetsSettingsTabViewModel), 
      typeof(IQuickTradeSettingsTabViewModel),
      typeof(IGeneralSettingsTabViewModel)
    };

    private readonly ITopViewModelService _topViewModelService;
    private readonly ICurrentTabViewModelService _currentTabViewModelService;

    /// <summary>
    /// Recalculated when the current tab or the top screen changes; a single instance, so the
    /// subscriptions stay for the whole session.
    /// </summary>
    public FluidOnboardingShowOnCurrentScreenValueSource(ITopViewModelService topViewModelService,
      ICurrentTabViewModelService currentTabViewModelService)
      : base(ThreadKind.Main)
    {
      _topViewModelService = topViewModelService;
      _currentTabViewModelService = currentTabViewModelService;

      // Invalidate is passed as a method group for both events, so no separate handler methods are
      // needed.
      _currentTabViewModelService.Invalidated += Invalidate;
      _topViewModelService.ViewModelTypeChanged += Invalidate;
    }

    protected override bool CalculateValue()
    {
      // Only the current tab is read, even when the recalculation was triggered by a top-screen
      // change. IsInstanceOfType returns false for null, so when there is no current tab the value
      // is false.
      return _tabViewModelsWithRibbon.Any(type => type.IsInstanceOfType( _currentTabViewModelService.CurrentTabViewModel));
    }
  }
}
