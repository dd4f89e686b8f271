/*
 * Supplies, for each tutorial step, the screen it should be shown on and an optional screen the
 * user may move to next. Five static descriptors cover the trade app watchlist, the symbol
 * overview main and positions tabs, and the activate-account and create-live-account screens, and
 * the step table reuses these same instances. Get looks a step up in the table and returns null
 * for unlisted steps, which the move daemon treats as no navigation.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Login.Live;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    [Export(InstanceKind.Single, typeof(ITutorialStateParametersProvider))]
    public class TutorialStateParametersProvider : ITutorialStateParametersProvider
    {
        /// <summary>
        /// Trade app with the watchlist tab, used for the watchlist steps before the trade and for
        /// the after-trade and calendar steps.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _tradeApp = new(typeof(TradeAppViewModel), typeof(WatchlistTabViewModel));

        /// <summary>
        /// Symbol overview on its main tab, where the market order, slider and volume steps run.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _symbolOverviewMainTab =
            new(typeof(SymbolOverviewViewModel), typeof(SymbolOverviewQuickTradeMainTabViewModel));

        /// <summary>
        /// Symbol overview on its positions tab, used for the position overview steps and the
        /// second live-account trade.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _symbolPositionsTab =
            new(typeof(SymbolOverviewViewModel), typeof(SymbolPositionsTabViewModel));

        /// <summary>
        /// No tab type, so screen matching for this descriptor depends only on the top view model
        /// type.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _activateAccount =
            new(typeof(ActivateAccountViewModel), null);

        /// <summary>
        /// Also serves as the step screen of CreateAccountIndication, not only as an expected next
        /// screen.
        /// </summary>
        private static readonly TopViewModelAndCurrentTabViewModel _createLiveAccount =
            new(typeof(CreateLiveAccountViewModel), null);

        /// <summary>
        /// The optional second argument is the expected next screen, which keeps the daemon from
        /// pulling the user back once they have moved on: AddToWatchListSymbols allows the main
        /// tab, OpenPosition the positions tab, GoToTradeFromPosition the create-live-account
        /// screen and CongratulationsFocusOnKyc the activate-account screen.
        /// </summary>
        private readonly Dictionary<TutorialStep, TutorialStateParameters> _stepAddViewModelAccordance = new()
        {
            //before trade - symbolOverview - watchlist
            [TutorialStep.TradeTutorialGreetings] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.GoToSymbolOverview] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.AddToWatchListSymbols] = new TutorialStateParameters(_tradeApp, _symbolOverviewMainTab),

            [TutorialStep.WatchListPosition] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.GoToTradeSymbolOverview] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.GoToTrade] = new TutorialStateParameters(_tradeApp),

            [TutorialStep.GoToMarketOrder] = new TutorialStateParameters(_symbolOverviewMainTab),
            [TutorialStep.GetUpSlider] = new TutorialStateParameters(_symbolOverviewMainTab),

            [TutorialStep.VolumeExplanation1] = new TutorialStateParameters(_symbolOverviewMainTab),
            [TutorialStep.VolumeExplanation2] = new TutorialStateParameters(_symbolOverviewMainTab),
            [TutorialStep.VolumeExplanation3] = new TutorialStateParameters(_symbolOverviewMainTab),
            [TutorialStep.OpenPosition] = new TutorialStateParameters(_symbolOverviewMainTab, _symbolPositionsTab),

            [TutorialStep.PositionOverview] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewList] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewListSecondClickOn] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewC] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewP] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewL] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewS] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionOverviewT] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.CreatedPositionByVolumeOverview] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.PositionTradeButton] = new TutorialStateParameters(_symbolPositionsTab),
            [TutorialStep.GoToTradeFromPosition] = new TutorialStateParameters(_tradeApp, _createLiveAccount),

            //after trade
            [TutorialStep.SwipeToTheRightToSeeOpenTrades] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.WatchListOpenTradesIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.OpenTradesTab] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.OpenTradeCloseIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.OpenTradePlIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CongratulationsTryMore] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CongratulationsFocusOnKyc] = new TutorialStateParameters(_tradeApp, _activateAccount),

            //economic calendar
            [TutorialStep.CalendarIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CalendarNavigateIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CalendarFilterIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CalendarImpactIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CalendarDeviationIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CalendarHistoryIndication] = new TutorialStateParameters(_tradeApp),
            [TutorialStep.CreateAccountIndication] = new TutorialStateParameters(_createLiveAccount),
            [TutorialStep.TradeUsingLiveAccountSecondTime] = new TutorialStateParameters(_symbolPositionsTab)
        };

        /// <summary>
        /// Returns the shared parameters for a listed step and null otherwise, e.g. GetUpSlider
        /// gives the main tab descriptor with no expected next screen.
        /// </summary>
        public ITutorialStateParameters? Get(TutorialStep tutorialStep)
        {
            if (_stepAddViewModelAccordance.ContainsKey(tutorialStep))
            {
                return _stepAddViewModelAccordance[tutorialStep];
            }

            return null;
        }
    }
}
