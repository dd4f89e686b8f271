/*
 * Binds the strategy provider overview tab. Each of the four card views (ROI chart, trade
 * statistics, details and followers) gets a child view model of the tab as its data context. The
 * link to the related investment is shown only when the view model allows that navigation, and
 * tapping it runs the navigation command. Localize fills the two static labels from localized
 * strings, and every child view is found by id each time its property is read.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public class StrategyProviderOverviewTabView : TabFragment<IStrategyProviderOverviewTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.f_tab_strategy_provider_overview;


        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderOverviewTabViewModel>,
                IStrategyProviderOverviewTabViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(RoiChart, vm => vm.RoiCardViewModel);

            bindingSet
                .BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);

            bindingSet
                .BindDataContext(Details, vm => vm.DetailsCardViewModel);

            bindingSet
                .BindDataContext(Followers, vm => vm.FollowersCardViewModel);

            // The converter maps false to Gone, so a hidden link also takes no space in the
            // layout.
            bindingSet
                .BindVisibility(
                    InvestorDetailsLinkTextView,
                    vm => vm.CanNavigateToRelatedFollower,
                    converter: TrueToVisibleFalseToGoneConverter.Instance)
                .BindClick(InvestorDetailsLinkTextView, vm => vm.NavigateToRelatedFollowerCommand);
        }


        protected override void Localize(View view)
        {
            base.Localize(view);

            // This text is set directly from the string resources rather than bound, so the view
            // model never changes it.
            StrategyStatsTextView.Text = MobileStrings.Copy_StrategyStats;
            InvestorDetailsLinkTextView.Text = MobileStrings.GoToInvestmentWithRightArrow;
        }

        private StrategyProviderRoiCardView RoiChart => FindViewById<StrategyProviderRoiCardView>(Resource.Id.roiChart);

        private StrategyProviderTradeStatisticCardView TradesStatistic =>
            FindViewById<StrategyProviderTradeStatisticCardView>(Resource.Id.tradesStatistic);

        private StrategyProviderDetailsCardView Details =>
            FindViewById<StrategyProviderDetailsCardView>(Resource.Id.details);

        private StrategyProviderFollowersCardView Followers =>
            FindViewById<StrategyProviderFollowersCardView>(Resource.Id.followers);

        private TextView StrategyStatsTextView => FindViewById<TextView>(Resource.Id.strategyStatsTextView);

        private TextView InvestorDetailsLinkTextView =>
            FindViewById<TextView>(Resource.Id.investorDetailsLinkTextView);
    }
}
