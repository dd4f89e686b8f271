/*
 * Decides whether the balance line appears on the current screen. Without the bottom menu, the
 * base rule built on the top view model applies. With the bottom menu, the line shows only when
 * the current tab's view model implements one of a fixed set of position tab interfaces. Changes
 * to the current tab raise the visibility-changed notification so listeners read IsVisible again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Main.BalanceLine
{
    public class DroidBalanceLineVisibleOnCurrentScreenService : BalanceLineVisibleOnCurrentScreenService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        /// <summary>
        /// Matched by interface, not exact type. Adding a screen here makes the line appear on it
        /// whenever the bottom menu is enabled.
        /// </summary>
        private readonly IEnumerable<Type> _screensWithEnabledBalanceLine = new[]
        {
            typeof(ISymbolPositionsTabViewModel),
            typeof(IMainPositionsTabViewModel),
            typeof(IModifyPositionMainTabViewModel),
            typeof(IModifyPositionProtectTabViewModel),
            typeof(IModifyPositionChartTabViewModel),
            typeof(IModifyPositionDetailsTabViewModel),
        };

        public DroidBalanceLineVisibleOnCurrentScreenService(
            ITopViewModelService topViewModelService,
            ICurrentTabViewModelService currentTabViewModelService,
            IBuildConfiguration buildConfiguration) : base(topViewModelService)
        {
            _currentTabViewModelService = currentTabViewModelService;
            _buildConfiguration = buildConfiguration;
            _currentTabViewModelService.Invalidated += RaiseIsVisibleChanged;
        }

        public override bool IsVisible
        {
            get
            {
                ThreadAssert.IsMain();

                // The tab list is consulted only in bottom-menu builds; other builds keep the base
                // decision.
                if (!_buildConfiguration.IsBottomMenuEnabled)
                {
                    return base.IsVisible;
                }

                var currentTabViewModel = _currentTabViewModelService.CurrentTabViewModel;
                // With the bottom menu on and no current tab, the line is hidden.
                if (currentTabViewModel == null)
                {
                    return false;
                }

                var tabViewModelType = currentTabViewModel.GetType();
                
                // IsAssignableFrom accepts any class implementing a listed interface. A tab class
                // implementing IMainPositionsTabViewModel gives true, and any other tab gives
                // false.
                return _screensWithEnabledBalanceLine.Any(screenType => screenType.IsAssignableFrom(tabViewModelType));
            }
        }

        /// <summary>
        /// Detaches the tab handler before the base cleans up its own subscriptions.
        /// </summary>
        public override void Dispose()
        {
            _currentTabViewModelService.Invalidated -= RaiseIsVisibleChanged;
            base.Dispose();
        }
    }
}
