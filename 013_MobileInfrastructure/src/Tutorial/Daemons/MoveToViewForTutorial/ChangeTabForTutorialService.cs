/*
 * Switches the screen currently on top to the tab that a tutorial step asks for, and reports
 * whether it did so. ChangeTabIfNeeded reads the requested top view model type and tab type from
 * its argument. It then checks the live instance held by the top view model service and calls
 * SetSelectedTab on it when the two match. A trade app screen is switched whenever it is on top. A
 * symbol overview screen is switched only when it shows the symbol whose name the tutorial symbol
 * provider returns. False means nothing changed: either the requested type is neither kind, or the
 * live screen does not match it.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    [Export(InstanceKind.Single, typeof(IChangeTabForTutorialService))]
    public class ChangeTabForTutorialService : IChangeTabForTutorialService
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly ISymbolNameForTutorialProvider _symbolNameForTutorialProvider;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ChangeTabForTutorialService");

        public ChangeTabForTutorialService(
            ITopViewModelService topViewModelService,
            ISymbolNameForTutorialProvider symbolNameForTutorialProvider)
        {
            _topViewModelService = topViewModelService;
            _symbolNameForTutorialProvider = symbolNameForTutorialProvider;
        }

        public async Task<bool> ChangeTabIfNeeded(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            var topViewModelType = topViewModelAndCurrentTabViewModel.TopViewModelType;
            var currentTabViewModelType = topViewModelAndCurrentTabViewModel.CurrentTabViewModelType;
            
            // The requested type is checked first and the live instance second. If a trade app is
            // requested while another screen is on top, the call falls through to the symbol
            // overview check and then returns false.
            if (topViewModelType.IsAssignableTo<ITradeAppViewModel>())
            {
                if (_topViewModelService.ViewModelInstance is ITradeAppViewModel tabbedAppTradeViewModel)
                {
                    _logger.Info($"Setting tab {currentTabViewModelType} for for tutorial");
                    tabbedAppTradeViewModel.SetSelectedTab(topViewModelAndCurrentTabViewModel.CurrentTabViewModelType);

                    return true;
                }
            }

            if (topViewModelType.IsAssignableTo<ISymbolOverviewViewModel>())
            {
                // The tutorial symbol name is fetched without cancellation and before the instance
                // check. This await can therefore delay the result even when the top screen turns
                // out not to be a symbol overview.
                var symbolForTutorial = await _symbolNameForTutorialProvider.Get(PublicCancellationToken.None);
                if (_topViewModelService.ViewModelInstance is ISymbolOverviewViewModel symbolOverviewViewModel)
                {
                    // This is ordinal string equality. With a null SymbolContext the left side is
                    // null, so it matches only if the provider also returned null.
                    if (symbolOverviewViewModel.SymbolContext?.Value.Name == symbolForTutorial)
                    {
                        _logger.Info($"Setting tab {currentTabViewModelType} for for tutorial");
                    
                        symbolOverviewViewModel.SetSelectedTab(topViewModelAndCurrentTabViewModel.CurrentTabViewModelType);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
