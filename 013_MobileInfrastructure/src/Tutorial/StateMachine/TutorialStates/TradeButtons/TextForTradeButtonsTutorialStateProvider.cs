/*
 * Builds the trade-buttons tutorial text from the default trade size shown on the current symbol
 * overview screen. Get requires the top view model to be a symbol overview and waits for its
 * initialization. It then reads the size value and label from the current tab's main card and
 * formats them into the localized text. When the screen or the size values are missing, it logs
 * and returns null.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(InstanceKind.Single, typeof(ITextForTradeButtonsTutorialStateProvider))]
    public class TextForTradeButtonsTutorialStateProvider : ITextForTradeButtonsTutorialStateProvider
    {
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        private readonly ITopViewModelService _topViewModelService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TextForTradeButtonsTutorialStateProvider");

        public TextForTradeButtonsTutorialStateProvider(
            ICurrentTabViewModelService currentTabViewModelService,
            ITopViewModelService topViewModelService)
        {
            _currentTabViewModelService = currentTabViewModelService;
            _topViewModelService = topViewModelService;
        }

        public async Task<string> Get()
        {
            var symbolOverviewViewModel = _topViewModelService.ViewModelInstance as ISymbolOverviewViewModel;
            if (symbolOverviewViewModel == null)
            {
                _logger.Warn($"TopViewModel is not {nameof(ISymbolOverviewViewModel)}");
                return null;
            }

            // The current tab is read only after the overview's Initialization task has completed.
            await symbolOverviewViewModel.Initialization;

            var symbolOverviewMainTabViewModel = _currentTabViewModelService.CurrentTabViewModel as ISymbolOverviewQuickTradeMainTabViewModel;
            // Only the tab cast and the card use null-conditional access; TradeViewModel and
            // SizeViewModel are dereferenced directly.
            var sizeValuesViewModel = symbolOverviewMainTabViewModel?.SymbolOverviewMainCardViewModel?.TradeViewModel.SizeViewModel.SizeValuesViewModel;
            if (sizeValuesViewModel != null)
            {
                // Placeholder 0 receives the size value and placeholder 1 its label, in that
                // order.
                return string.Format(MobileStrings.Tutorial_TheFastestWayToSendTradingOrderIsViaTheseButtonsJustOneTapAndYourOrderWillBeSentWithDefaultQuantityOf__0__1__, sizeValuesViewModel.Value, sizeValuesViewModel.Label);
            }

            // These info logs narrow down which link was null; the error below is written in every
            // null case.
            if (symbolOverviewMainTabViewModel == null)
            {
                _logger.Info($"{nameof(symbolOverviewMainTabViewModel)} == null");
            }
            else if (symbolOverviewMainTabViewModel.SymbolOverviewMainCardViewModel == null)
            {
                _logger.Info($"{nameof(symbolOverviewMainTabViewModel.SymbolOverviewMainCardViewModel)} == null");
            }

            _logger.Error($"{nameof(sizeValuesViewModel)} == null");
            return null;
        }
    }
}
