/*
 * Binds the all-trades statistics card. A trade statistics child view receives the nested trade
 * statistic view model as its data context, and the header shows that same model's period label.
 * Two separate buttons, an image and an arrow, run the same period-change command, so tapping
 * either has the same effect. Localize sets the card title from localized strings.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Register("mirinex.StrategyProviderTradeStatisticCardView")]
    public class
        StrategyProviderTradeStatisticCardView : BindableView<StrategyProviderTradeStatisticCardView,
            IStrategyProviderTradeStatisticCardViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_strategy_provider_trade_statistic_card_view;


        public StrategyProviderTradeStatisticCardView(Context context)
            : base(context)
        {
        }

        public StrategyProviderTradeStatisticCardView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<StrategyProviderTradeStatisticCardView,
                IStrategyProviderTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindClick(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand);
            bindingSet
                .BindClick(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand);
            // The path goes through TradeStatisticViewModel, the same object given to the
            // statistics view below. The label updates when either that nested model or its label
            // property reports a change.
            bindingSet
                .BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel);

            bindingSet
                .BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();
            CardLabel.Text = MobileStrings.AllTrades;
        }

        TextView CardLabel => FindViewById<TextView>(Resource.Id.cardLabel);
        TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.statisticPeriodLabel);
        ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.statisticPeriodImageButton);
        ImageButton StatisticPeriodArrowImageButton =>
            FindViewById<ImageButton>(Resource.Id.statisticPeriodArrowImageButton);

        /// <summary>
        /// Found by id on every access; the binding above resolves it once, when the bindings are
        /// created.
        /// </summary>
        CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.tradeStatistic);
    }
}
