/*
 * Decides whether the balance line is shown for the screen currently on top of navigation.
 * IsVisible is worked out afresh on each read from the top view model's type. IsVisibleChanged is
 * raised whenever that type changes, so listeners read the property again. A screen hides the line
 * either through a view model type assignable to IIgnoredBalanceLineViewModel or by matching an
 * entry in a fixed list of screen types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.Login.Demo;
using Mobile.ViewModels.Login.Elronex;
using Mobile.ViewModels.Login.Live;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// The service keeps no visibility state of its own. IsVisible and Dispose are virtual so that
    /// a subclass can change the rule or add cleanup.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBalanceLineVisibleOnCurrentScreenService))]
    public class BalanceLineVisibleOnCurrentScreenService : IBalanceLineVisibleOnCurrentScreenService
    {
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// The entries are interfaces or concrete view model classes. Matching uses
        /// IsAssignableFrom, so an interface entry covers every view model that implements it, and
        /// a class entry covers that class and its subclasses. Adding a type here hides the line on
        /// that screen without changing the screen itself.
        /// </summary>
        private readonly IEnumerable<Type> _screensWithDisabledBalanceLine = new[]
            {
                typeof (ICreateDemoAccountFormViewModel),
                typeof (ICreateLiveAccountFormViewModel),
                typeof(Chart.FullScreenChart.IFullScreenChartViewModel),
                typeof(Chart.IndicatorList.IIndicatorCollectionViewModel),
                typeof(Chart.Options.IChartOptionsPageViewModel),
                typeof(Apps.FundsManagementApp.IFundsManagementViewModel),
                typeof(CIdLoginViewModel),
                typeof(CIdCreateAccountViewModel),
                typeof(ElronexLoginViewModel),
                typeof(ElronexCreateAccountViewModel),
                typeof(Accounts.ElronexManageAccountsViewModel),
                typeof(Accounts.ManageAccountsViewModel),
                typeof(SolsatoAuthenticationViewModel),
                typeof(ElronexResetPasswordViewModel),
                typeof(Apps.TradeApp.Orders.CreateOrder.ICreateOrderViewModel),
                typeof(Apps.TradeApp.PriceAlerts.SetPriceAlert.ICreateNewAlertViewModel),
                typeof(Settings.ISettingsViewModel),
                typeof(Apps.TradeApp.FindAndAddTree.IFindAndAddSymbolTreeViewModel),
                typeof(Apps.TradeApp.Watchlist.IEditWatchlistViewModel),
                typeof(Apps.ChatApp.IChatAppViewModel),
                typeof(Chart.Drawings.IDrawingCollectionViewModel),
                typeof(MaintenanceMode.IMaintenanceModeViewModel),
                typeof(Apps.CopyApp.Followers.SetEquityStopLoss.ISetEquityStopLossViewModel),
                typeof(Apps.CopyApp.Followers.AddFunds.IAddFundsViewModel),
                typeof(Apps.CopyApp.Followers.RemoveFunds.IRemoveFundsViewModel),
                typeof(Apps.CopyApp.Followers.StopCopying.IStopCopyingViewModel),
                typeof(Apps.TradeApp.Positions.CloseFilteredPositions.ICloseFilteredPositionsViewModel),
                typeof(Apps.CopyApp.StrategyProviders.IBecomeStrategyProviderTabViewModel),
                typeof(Apps.TradeApp.News.Timeline.INewsTimelineViewModel),
                typeof(Apps.TradeApp.News.Details.INewsDetailsViewModel),
                typeof(Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModel),
                typeof(Apps.TradeApp.News.Details.INewsDetailsViewModel),
                typeof(Apps.CopyApp.StrategyProviders.ListTabs.Filter.IStrategyProvidersFilterViewModel),
                typeof(Apps.CopyApp.Followers.StartCopying.IStartCopyingViewModel),
                typeof(Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel),
                typeof(Apps.CopyApp.Followers.Details.IFollowerDetailsViewModel),
                typeof(Chart.Targets.Details.ITargetDetailsViewModel),
                typeof(Login.IOpenFeaturedBrokerLiveAccountViewModel),
                typeof(Chart.Targets.Settings.ITargetSettingsViewModel),
                typeof(Chart.IndicatorList.AddIndicator.IAddIndicatorViewModel),
                typeof(Chart.Settings.Period.IPeriodSelectorTabbedViewModel),
                typeof(Browser.Internal.BrowserViewModel),
                typeof(Accounts.TradingAccountsViewModel),
                typeof(ICreateLiveAccountViewModel),
                typeof(ICreateDemoAccountViewModel)
            };

        public BalanceLineVisibleOnCurrentScreenService(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
            _topViewModelService.ViewModelTypeChanged += RaiseIsVisibleChanged;
        }

        public virtual bool IsVisible
        {
            get
            {
                ThreadAssert.IsMain();

                var activeViewModelType = _topViewModelService.ViewModelType;

                // With no top view model there is no screen to show the line on, so the result is
                // false.
                if (activeViewModelType == null)
                {
                    return false;
                }

                // The marker interface lets a view model hide the line without being added to the
                // list. It is checked before the list is scanned.
                var activeViewModelIsScreenProclaimedAsNotInterestingToBalanceLine
                    = activeViewModelType.IsAssignableTo(typeof(IIgnoredBalanceLineViewModel));
                if (activeViewModelIsScreenProclaimedAsNotInterestingToBalanceLine)
                {
                    return false;
                }

                // For example, if the top type is a class that implements ISettingsViewModel, that
                // entry matches and the result is false. A type that fails both checks gives true.
                var isScreenWithDisabledBalanceLine = _screensWithDisabledBalanceLine.Any(screenType => screenType.IsAssignableFrom(activeViewModelType));

                return isScreenWithDisabledBalanceLine == false;
            }
        }

        public event Action IsVisibleChanged;

        /// <summary>
        /// The method is protected so subclasses can signal changes that come from other sources.
        /// The event carries no value, so handlers must read IsVisible again.
        /// </summary>
        protected void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }

        public virtual void Dispose()
        {
            _topViewModelService.ViewModelTypeChanged -= RaiseIsVisibleChanged;
        }
    }
}
