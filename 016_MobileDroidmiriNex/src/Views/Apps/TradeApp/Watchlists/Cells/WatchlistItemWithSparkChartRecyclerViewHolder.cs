/*
 * Binds one watchlist row that carries a spark chart to its
 * IWatchlistSymbolItemWithSparkChartViewModel. CreateBindings lets the base class add its bindings
 * first, then wires the symbol texts, the chart's points and direction, the no-data placeholder,
 * the bid and ask, and the commands. Localize writes only the fixed first-line captions of the two
 * trade buttons; their second lines stay bound to live prices.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Cells
{
    /// <summary>
    /// Watchlist row with a spark chart: tapping the symbol opens its overview, tapping the chart
    /// opens the full-screen chart, and the two buttons show the bid and ask and start a sell or a
    /// buy.
    /// </summary>
    public class WatchlistItemWithSparkChartRecyclerViewHolder : WatchlistItemRecyclerViewHolderBase<IWatchlistSymbolItemWithSparkChartViewModel>
    {
        public WatchlistItemWithSparkChartRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistSymbolItemWithSparkChartViewModel>, IWatchlistSymbolItemWithSparkChartViewModel> bindingSet)
        {
            // Keeps the bindings of WatchlistItemRecyclerViewHolderBase; the ones below are added
            // to the same binding set.
            base.CreateBindings(view, bindingSet);

            var symbolName = view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_SymbolNameTextView);
            var sparkChart = view.FindViewById<SparkChartCanvasView>(Resource.Id.SparkWatchlistItem_SparkCanvasView);
            // The sell and buy buttons are fetched as plain views because only their click and
            // enabled state are bound; their text lives in the child TextViews.
            var sellButton = view.FindViewById(Resource.Id.SparkWatchlistItem_SellButton);
            var buyButton = view.FindViewById(Resource.Id.SparkWatchlistItem_BuyButton);

            // The top-line container and the symbol name both run ShowSymbolOverviewCommand, so a
            // tap beside the name acts like a tap on it. The chart and the no-data text follow the
            // same HasData flag in opposite ways: when HasData is true the chart is visible and
            // the text is Gone through TrueToGoneFalseToVisibleConverter; when it is false the
            // chart is hidden and the text shows. Both trade buttons follow one IsTradeEnabled
            // flag, so sell and buy are always enabled or disabled together.
            bindingSet
                .BindText(symbolName, vm => vm.SymbolName)
                .BindClick(symbolName, vm => vm.ShowSymbolOverviewCommand)
                .BindClick(view.FindViewById(Resource.Id.SparkWatchlistItem_TopLineContainer), vm => vm.ShowSymbolOverviewCommand)
                .BindText(view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_DailyDeviationTextView), vm => vm.DailyDeviationText)
                .BindText(view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_PositionCountTextView), vm => vm.PositionsCount)
                .BindProperty(sparkChart, v => v.Points, vm => vm.ChartViewModel.Points)
                .BindProperty(sparkChart, v => v.DirectionType, vm => vm.ChartViewModel.DirectionType)
                .BindVisibility(sparkChart, vm => vm.ChartViewModel.HasData)
                .BindVisibility(view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_NoDataTextView), vm => vm.ChartViewModel.HasData, VisibilityConverter.TrueToGoneFalseToVisibleConverter)
                .BindClick(sparkChart, vm => vm.ShowFullScreenChartCommand)
                .BindText(view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_SellButtonSecondLineTextView), vm => vm.Bid)
                .BindText(view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_BuyButtonSecondLineTextView), vm => vm.Ask)
                .BindClick(sellButton, vm => vm.SellCommand)
                .BindClick(buyButton, vm => vm.BuyCommand)
                .BindEnability(sellButton, vm => vm.IsTradeEnabled)
                .BindEnability(buyButton, vm => vm.IsTradeEnabled);
        }

        protected override void Localize(View view)
        {
            // The base localization runs before the Sell and Buy captions are written.
            base.Localize(view);

            // Only the first line of each button is set here; the second line shows the bound Bid
            // or Ask.
            view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_SellButtonFirstLineTextView).Text = MobileStrings.Sell;
            view.FindViewById<TextView>(Resource.Id.SparkWatchlistItem_BuyButtonFirstLineTextView).Text = MobileStrings.Buy;
        }
    }
}
