/*
 * Builds the navigation parameters passed with a tutorial back stack: the trade app opens on its
 * watchlists tab, and the symbol overview opens on its overview or positions tab with the tutorial
 * symbol name when one is available. Other screens get null parameters.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    [Export(InstanceKind.Single, typeof(IViewModelParametersForTutorialProvider))]
    public class ViewModelParametersForTutorialProvider : IViewModelParametersForTutorialProvider
    {
        private readonly ISymbolNameForTutorialProvider _symbolNameForTutorialProvider;

        public ViewModelParametersForTutorialProvider(ISymbolNameForTutorialProvider symbolNameForTutorialProvider)
        {
            _symbolNameForTutorialProvider = symbolNameForTutorialProvider;
        }

        public async Task<object?> Get(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            // Checked before the tab type, so a trade app target opens on watchlists whatever tab
            // it names.
            if (topViewModelAndCurrentTabViewModel.TopViewModelType.IsAssignableTo<TradeAppViewModel>())
            {
                return new TradeAppViewModelParameters { DesiredTabKind = TradeTabs.Watchlists };
            }

            var tabType = topViewModelAndCurrentTabViewModel.CurrentTabViewModelType;

            if (tabType is not null && tabType.IsAssignableTo<SymbolOverviewQuickTradeMainTabViewModel>())
            {
                var parameters = new SymbolOverviewViewModelParameters { DesiredTabKind = SymbolOverviewTabs.Overview };

                await SetSymbolNameToParametersIfNeeded(parameters);

                return parameters;
            }

            if (tabType is not null && tabType.IsAssignableTo<SymbolPositionsTabViewModel>())
            {
                var parameters = new SymbolOverviewViewModelParameters { DesiredTabKind = SymbolOverviewTabs.Positions };

                await SetSymbolNameToParametersIfNeeded(parameters);

                return parameters;
            }

            // Reached for targets such as activate-account or create-live-account, which have no
            // tab type.
            return null;
        }

        private async Task SetSymbolNameToParametersIfNeeded(SymbolOverviewViewModelParameters parameters)
        {
            // Passes PublicCancellationToken.None, so no cancellation is requested from this side.
            var symbolName = await _symbolNameForTutorialProvider.Get(PublicCancellationToken.None);

            // A null name leaves SymbolName unset on the parameters.
            if (symbolName is null)
            {
                return;
            }

            parameters.SymbolName = symbolName;
        }
    }
}
