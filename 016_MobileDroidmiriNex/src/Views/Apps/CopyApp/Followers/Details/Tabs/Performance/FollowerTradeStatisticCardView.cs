/*
 * Shows the card for all trades in a follower's performance tab. The card's period label and the
 * nested statistics view follow a trade statistics view model, and two buttons change the period.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// Register gives the class a fixed Java name, so layouts can refer to it by that name.
    /// </summary>
    [Register("mirinex.FollowerTradeStatisticCardView")]
    public class FollowerTradeStatisticCardView : BindableView<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.FollowerTradeStatisticCardView;

        private TextView CardLabel => FindViewById<TextView>(Resource.Id.label);

        private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.statisticTypeLabel);

        private ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.expandImageButton);

        private ImageButton StatisticPeriodArrowImageButton => FindViewById<ImageButton>(Resource.Id.expandArrowImageButton);

        private CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.tradeStatisticsView);

        /// <summary>
        /// Constructor for creating the view in code.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Constructor used when the view is inflated from XML with attributes.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The expand button and its arrow run the same command, so tapping either one changes
            // the statistics period.
            bindingSet.BindClick(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand);
            bindingSet.BindClick(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand);
            bindingSet.BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel);
            // The nested statistics view gets the child view model as its data context and binds
            // its own fields from there.
            bindingSet.BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            // The card title is fixed text. It is not bound, so it does not change with the
            // selected period.
            CardLabel.Text = MobileStrings.AllTrades;
        }
    }
}
