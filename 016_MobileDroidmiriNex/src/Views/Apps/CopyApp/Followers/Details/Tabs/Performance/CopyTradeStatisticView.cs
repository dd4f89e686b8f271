/*
 * Shows a panel of copy-trading statistics: it lays out labelled values, binds each value TextView
 * to a property of ICopyTradeStatisticViewModel, and fills the static label text from localized
 * strings. The base class calls CreateBindings and Localize. For each money row, the amount text
 * comes from a preformatted view-model string. The text colour of both the amount and the currency
 * comes from the raw number. The currency TextView's visibility also follows that raw number.
 * Every view property runs FindViewById on each read instead of caching the view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Converters;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// The Register attribute gives the Android callable wrapper this Java name, so layout XML can
    /// declare the view by it.
    /// </summary>
    [Register("mirinex.CopyTradeStatisticView")]
    public class CopyTradeStatisticView : BindableConstraintView<CopyTradeStatisticView, ICopyTradeStatisticViewModel>
    {
        /// <summary>
        /// Composite format for the drawdown value; with en-US formatting 12.3456 becomes "12.35%",
        /// and separators follow the current culture.
        /// </summary>
        private const string MaxDrawdownTemplate = "{0:n2}%";

        /// <summary>
        /// Layout resource whose ids every FindViewById property below expects to find.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.layout_trade_statistic;

        /// <summary>
        /// Constructor for creating the view from code, without XML attributes.
        /// </summary>
        public CopyTradeStatisticView(Context context) : base(context) { }

        /// <summary>
        /// Constructor Android uses when inflating the view from layout XML, passing the declared
        /// attributes.
        /// </summary>
        public CopyTradeStatisticView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyTradeStatisticView, ICopyTradeStatisticViewModel> bindingSet)
        {
            // Calling base first keeps any bindings the base class adds to the same set.
            base.CreateBindings(bindingSet);

            // Net profit row: the displayed amount is the preformatted string, while colour and
            // currency visibility both read the raw NetProfit. The colour therefore depends on the
            // number rather than on parsed text. The currency label shows DepositCurrency, which
            // is shared by every money row.
            bindingSet
                .BindText(NetProfitCurrency, vm => vm.DepositCurrency)
                .BindText(NetProfit, vm => vm.NetProfitFormatted)
                .BindTextColorResourceId(NetProfit, vm => vm.NetProfit, EquityToColorConverter.Instance)
                .BindTextColorResourceId(NetProfitCurrency, vm => vm.NetProfit, EquityToColorConverter.Instance)
                .BindVisibility(NetProfitCurrency, vm => vm.NetProfit, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

            // Largest winning trade repeats the money-row pattern: formatted text, and colour plus
            // currency visibility from the raw LargestWinningTrade.
            bindingSet
                .BindText(LargestWinningTradeCurrency, vm => vm.DepositCurrency)
                .BindText(LargestWinningTrade, vm => vm.LargestWinningTradeFormatted)
                .BindTextColorResourceId(LargestWinningTrade, vm => vm.LargestWinningTrade, EquityToColorConverter.Instance)
                .BindTextColorResourceId(LargestWinningTradeCurrency, vm => vm.LargestWinningTrade, EquityToColorConverter.Instance)
                .BindVisibility(LargestWinningTradeCurrency, vm => vm.LargestWinningTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

            // Largest losing trade uses the same pattern, so its colour comes from the raw
            // LargestLosingTrade value through EquityToColorConverter.
            bindingSet
                .BindText(LargestLosingTradeCurrency, vm => vm.DepositCurrency)
                .BindText(LargestLosingTrade, vm => vm.LargestLosingTradeFormatted)
                .BindTextColorResourceId(LargestLosingTrade, vm => vm.LargestLosingTrade, EquityToColorConverter.Instance)
                .BindTextColorResourceId(LargestLosingTradeCurrency, vm => vm.LargestLosingTrade, EquityToColorConverter.Instance)
                .BindVisibility(LargestLosingTradeCurrency, vm => vm.LargestLosingTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

            // Average trade completes the four money rows, all keyed to DepositCurrency for the
            // currency label.
            bindingSet
                .BindText(AverageTradeCurrency, vm => vm.DepositCurrency)
                .BindText(AverageTrade, vm => vm.AverageTradeFormatted)
                .BindTextColorResourceId(AverageTrade, vm => vm.AverageTrade, EquityToColorConverter.Instance)
                .BindTextColorResourceId(AverageTradeCurrency, vm => vm.AverageTrade, EquityToColorConverter.Instance)
                .BindVisibility(AverageTradeCurrency, vm => vm.AverageTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

            // Drawdown is formatted in the view with MaxDrawdownTemplate instead of arriving
            // preformatted. The value and its label have separate visibility flags, so either can
            // be hidden while the other stays shown.
            bindingSet
                .BindText(MaxDrawdown, vm => vm.MaxBalanceDrawdown, StringFormatConverter.Instance, MaxDrawdownTemplate)
                .BindVisibility(MaxDrawdown, vm => vm.IsMaxBalanceDrawdownValueVisible, TrueToVisibleFalseToGoneConverter.Instance)
                .BindVisibility(MaxDrawdownLabel, vm => vm.IsMaxBalanceDrawdownLabelVisible, TrueToVisibleFalseToGoneConverter.Instance);

            // The remaining rows format raw numbers through StringFormatWithZeroToDashConverter:
            // counts use "{0:n0}" (1234 becomes "1,234" in en-US) and ratios and pips use
            // "{0:n2}". Profit factor, commission, duration and USD volume bind preformatted
            // strings directly with no converter.
            bindingSet
                .BindText(ProfitFactor, vm => vm.ProfitFactorFormatted)
                .BindText(Commission, vm => vm.CommissionFormatted)
                .BindText(TotalTrades, vm => vm.TotalTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}")
                .BindText(WinningTrades, vm => vm.WinningTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}")
                .BindText(LosingTrades, vm => vm.LosingTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}")
                .BindText(SharpeRatio, vm => vm.SharpeRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}")
                .BindText(SortinoRatio, vm => vm.SortinoRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}")
                .BindText(TotalPipsWon, vm => vm.TotalPipsWon, StringFormatWithZeroToDashConverter.Instance, "{0:n2}")
                .BindText(AverageWonPerTrade, vm => vm.AveragePipsWonPerTrade, StringFormatWithZeroToDashConverter.Instance, "{0:n2}")
                .BindText(AverageTradeDuration, vm => vm.AverageTradeDuration)
                .BindText(UsdVolumeTraded, vm => vm.UsdVolumeTraded);
        }

        /// <summary>
        /// Assigns the fixed caption of each label TextView. Value TextViews are left to the
        /// bindings above, so changing a caption only touches this method.
        /// </summary>
        protected override void Localize()
        {
            // Base localization runs before the labels here are set.
            base.Localize();

            // Each assignment reads its view through FindViewById. If an id is missing from the
            // layout, FindViewById returns null and setting Text throws.
            NetProfitLabel.Text = MobileStrings.BacktestingView_NetProfit;
            ProfitFactorLabel.Text = MobileStrings.BacktestingView_ProfitFactor;
            CommissionLabel.Text = MobileStrings.Commission;
            // The drawdown caption is set here even though its visibility is bound separately to
            // IsMaxBalanceDrawdownLabelVisible.
            MaxDrawdownLabel.Text = MobileStrings.BacktestingView_MaxBalanceDrawdown;
            TotalTradesLabel.Text = MobileStrings.BacktestingView_TotalTrades;
            WinningTradesLabel.Text = MobileStrings.WinningTrades;
            LargestWinningTradeLabel.Text = MobileStrings.BacktestingView_LargestWinningTrade;
            LosingTradesLabel.Text = MobileStrings.LosingTrades;
            LargestLosingTradeLabel.Text = MobileStrings.BacktestingView_LargestLoosingTrade;
            AverageTradeLabel.Text = MobileStrings.BacktestingView_AverageTrade;
            SharpeRatioLabel.Text = MobileStrings.BacktestingView_SharpeRatio;
            SortinoRatioLabel.Text = MobileStrings.BacktestingView_SortinoRatio;
            TotalPipsWonLabel.Text = MobileStrings.TotalPipsWon;
            AverageWonPerTradeLabel.Text = MobileStrings.AveragePipsWonPerTrade;
            AverageTradeDurationLabel.Text = MobileStrings.TradeStatistic_AverageTradeDuration;
            UsdVolumeTradedLabel.Text = MobileStrings.USDVolumeTraded;
        }

        /// <summary>
        /// Every view accessor looks its TextView up again on each read. The ids must exist in
        /// layout_trade_statistic, or the accessor returns null.
        /// </summary>
        private TextView NetProfitLabel => FindViewById<TextView>(Resource.Id.netProfitLabel);
        private TextView NetProfit => FindViewById<TextView>(Resource.Id.netProfit);
        /// <summary>
        /// Currency TextViews sit beside their amount views and are the only ones whose visibility
        /// follows a money value.
        /// </summary>
        private TextView NetProfitCurrency => FindViewById<TextView>(Resource.Id.netProfitCurrency);
        private TextView ProfitFactorLabel => FindViewById<TextView>(Resource.Id.profitFactorLabel);
        private TextView ProfitFactor => FindViewById<TextView>(Resource.Id.profitFactor);
        private TextView CommissionLabel => FindViewById<TextView>(Resource.Id.commissionLabel);
        private TextView Commission => FindViewById<TextView>(Resource.Id.commission);
        /// <summary>
        /// Drawdown label and value are the only pair whose visibility is bound, each to its own
        /// flag.
        /// </summary>
        private TextView MaxDrawdownLabel => FindViewById<TextView>(Resource.Id.maxDrawdownLabel);
        private TextView MaxDrawdown => FindViewById<TextView>(Resource.Id.maxDrawdown);
        private TextView TotalTradesLabel => FindViewById<TextView>(Resource.Id.totalTradesLabel);
        private TextView TotalTrades => FindViewById<TextView>(Resource.Id.totalTrades);
        private TextView WinningTradesLabel => FindViewById<TextView>(Resource.Id.winningTradesLabel);
        private TextView WinningTrades => FindViewById<TextView>(Resource.Id.winningTrades);
        private TextView LargestWinningTradeLabel => FindViewById<TextView>(Resource.Id.largestWinningTradeLabel);
        private TextView LargestWinningTrade => FindViewById<TextView>(Resource.Id.largestWinningTrade);
        private TextView LargestWinningTradeCurrency => FindViewById<TextView>(Resource.Id.largestWinningTradeCurrency);
        private TextView LosingTradesLabel => FindViewById<TextView>(Resource.Id.losingTradesLabel);
        private TextView LosingTrades => FindViewById<TextView>(Resource.Id.losingTrades);
        private TextView LargestLosingTradeLabel => FindViewById<TextView>(Resource.Id.largestLosingTradeLabel);
        private TextView LargestLosingTrade => FindViewById<TextView>(Resource.Id.largestLosingTrade);
        private TextView LargestLosingTradeCurrency => FindViewById<TextView>(Resource.Id.largestLosingTradeCurrency);
        private TextView AverageTradeLabel => FindViewById<TextView>(Resource.Id.averageTradeLabel);
        private TextView AverageTrade => FindViewById<TextView>(Resource.Id.averageTrade);
        private TextView AverageTradeCurrency => FindViewById<TextView>(Resource.Id.averageTradeCurrency);

        /// <summary>
        /// Sharpe and Sortino ratio values are shown with two decimals through the zero-aware
        /// format converter.
        /// </summary>
        private TextView SharpeRatioLabel => FindViewById<TextView>(Resource.Id.sharpeRatioLabel);
        private TextView SharpeRatio => FindViewById<TextView>(Resource.Id.sharpeRatio);

        private TextView SortinoRatioLabel => FindViewById<TextView>(Resource.Id.sortinoRatioLabel);
        private TextView SortinoRatio => FindViewById<TextView>(Resource.Id.sortinoRatio);

        /// <summary>
        /// Pips rows pair a caption with a two-decimal value bound to TotalPipsWon and
        /// AveragePipsWonPerTrade.
        /// </summary>
        private TextView TotalPipsWonLabel => FindViewById<TextView>(Resource.Id.totalPipsWonLabel);
        private TextView TotalPipsWon => FindViewById<TextView>(Resource.Id.totalPipsWon);

        private TextView AverageWonPerTradeLabel => FindViewById<TextView>(Resource.Id.averageWonPerTradeLabel);
        private TextView AverageWonPerTrade => FindViewById<TextView>(Resource.Id.averageWonPerTrade);

        /// <summary>
        /// Trade duration text arrives preformatted from the view model, so this view applies no
        /// formatting to it.
        /// </summary>
        private TextView AverageTradeDurationLabel => FindViewById<TextView>(Resource.Id.averageTradeDurationLabel);
        private TextView AverageTradeDuration => FindViewById<TextView>(Resource.Id.averageTradeDuration);

        /// <summary>
        /// USD volume is also bound as a ready-made string, unlike the numeric rows that format in
        /// the view.
        /// </summary>
        private TextView UsdVolumeTradedLabel => FindViewById<TextView>(Resource.Id.usdVolumeTradedLabel);
        private TextView UsdVolumeTraded => FindViewById<TextView>(Resource.Id.usdVolumeTraded);
    }
}
