/*
 * Maps each tutorial step to the view ids it highlights and resolves those ids against the main
 * activity's current view tree. Get looks the step up in a fixed table, finds each id with
 * FindViewById, drops ids that have no view on screen and wraps the rest as HighlightedItem.
 * FindViewById returns the first match in the hierarchy, so for ids that repeat in list rows the
 * first matching row is used. Results are built at call time, so a step asked for before its
 * screen is shown yields nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Mobile.Domain.Tutorial;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    /// <summary>
    /// The views each tutorial step frames, looked up by id in the main activity's current view
    /// tree (for a list, the first row's). A step without views, or whose views are not on screen,
    /// frames nothing.
    /// </summary>
    public static class HighlightedItemsProvider
    {
        /// <summary>
        /// Built once. Each step maps to one or more resource ids. Several steps share an id; for
        /// example, ListOfSymbols, CloserLookAtSymbol, GoToSymbolOverview and
        /// GoToTradeSymbolOverview all frame the same top-line container. A step missing from the
        /// table gets no highlight. Adding a step only needs an entry here, with ids that exist on
        /// the screen where that step runs.
        /// </summary>
        private static readonly Dictionary<TutorialStep, int[]> _stepToViewIds = new Dictionary<TutorialStep, int[]>
        {
            // Watchlist: the first row, its trade buttons.
            [TutorialStep.ListOfSymbols] = new[] { Resource.Id.SparkWatchlistItem_TopLineContainer },
            [TutorialStep.CloserLookAtSymbol] = new[] { Resource.Id.SparkWatchlistItem_TopLineContainer },
            [TutorialStep.GoToSymbolOverview] = new[] { Resource.Id.SparkWatchlistItem_TopLineContainer },
            [TutorialStep.GoToTradeSymbolOverview] = new[] { Resource.Id.SparkWatchlistItem_TopLineContainer },
            [TutorialStep.WatchListPosition] = new[] { Resource.Id.SparkWatchlistItem_PositionCountTextView },
            [TutorialStep.WatchListOpenTradesIndication] = new[] { Resource.Id.SparkWatchlistItem_PositionCountTextView },
            [TutorialStep.TradeButtons] = new[] { Resource.Id.SparkWatchlistItem_SellButton, Resource.Id.SparkWatchlistItem_BuyButton },
            [TutorialStep.GoToTrade] = new[] { Resource.Id.SparkWatchlistItem_SellButton, Resource.Id.SparkWatchlistItem_BuyButton },
            [TutorialStep.BuyTradeButton] = new[] { Resource.Id.SparkWatchlistItem_BuyButton },
            [TutorialStep.SellTradeButton] = new[] { Resource.Id.SparkWatchlistItem_SellButton },
            [TutorialStep.PriceChangeChart] = new[] { Resource.Id.SparkWatchlistItem_SparkCanvasView },
            [TutorialStep.AddToWatchListSymbols] = new[] { Resource.Id.AddSymbolsToWatchlistButton },

            // Symbol overview: the quick trade card and its buttons.
            [TutorialStep.GoToMarketOrder] = new[] { Resource.Id.quickTradeButtons },
            [TutorialStep.OpenPosition] = new[] { Resource.Id.quickTradeButtons },
            [TutorialStep.GetUpSlider] = new[] { Resource.Id.symbol_overview_quick_trade_main_card },
            [TutorialStep.VolumeExplanation1] = new[] { Resource.Id.symbol_overview_quick_trade_main_card },
            [TutorialStep.VolumeExplanation2] = new[] { Resource.Id.symbol_overview_quick_trade_main_card },
            [TutorialStep.VolumeExplanation3] = new[] { Resource.Id.symbol_overview_quick_trade_main_card },

            // Positions: the first position's columns and its close button.
            [TutorialStep.PositionOverview] = new[] { Resource.Id.list_view },
            [TutorialStep.CreatedPositionOverviewList] = new[] { Resource.Id.list_view },
            [TutorialStep.CreatedPositionOverviewListSecondClickOn] = new[] { Resource.Id.list_view },
            [TutorialStep.CreatedPositionOverviewS] = new[] { Resource.Id.side_image_view },
            [TutorialStep.CreatedPositionOverviewC] = new[] { Resource.Id.close_position_button },
            [TutorialStep.CreatedPositionByVolumeOverview] = new[] { Resource.Id.size_text_view },
            [TutorialStep.CreatedPositionOverviewP] = new[] { Resource.Id.price_text_view },
            [TutorialStep.CreatedPositionOverviewL] = new[] { Resource.Id.profit_text_view },
            [TutorialStep.CreatedPositionOverviewT] = new[] { Resource.Id.entry_time_text_view },
            [TutorialStep.NetProfitLossColumn] = new[] { Resource.Id.profit_text_view },
            [TutorialStep.OpenTradePlIndication] = new[] { Resource.Id.profit_text_view },
            [TutorialStep.TapXToClosePosition] = new[] { Resource.Id.close_position_button },
            [TutorialStep.OpenTradeCloseIndication] = new[] { Resource.Id.close_position_button },
            [TutorialStep.PositionTradeButton] = new[] { Resource.Id.tradeButtons }
        };

        public static IEnumerable<HighlightedItem> Get(TutorialStep step, MainActivity mainActivity)
        {
            // A null activity or an unlisted step gives an empty sequence, never null.
            if (mainActivity == null || !_stepToViewIds.TryGetValue(step, out var viewIds))
                return Enumerable.Empty<HighlightedItem>();

            // Order follows the id array, so for TradeButtons the sell button comes before the buy
            // button. If only the buy button is found, TradeButtons yields one item. ToList runs
            // the lookups once, so enumerating the result again does not search the view tree
            // again.
            return viewIds
                .Select(viewId => mainActivity.FindViewById<View>(viewId))
                .Where(view => view != null)
                .Select(view => new HighlightedItem(view))
                .ToList();
        }
    }
}
