/*
 * Shows a follower's performance tab as an Android fragment that hands sub-view-models from
 * FollowerPerformanceTabViewModel to child card views, which then bind themselves. The general,
 * ROI and trade statistics cards are always bound. The strategy provider details card and the "go
 * to strategy" link are collapsed or shown from view model state. Localize fills the two title
 * texts from localized strings. Child views come from expression-bodied properties that call
 * FindViewById on each access, so they resolve only after the layout named by LayoutId is
 * inflated.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    public class FollowerPerformanceTabView : TabFragment<FollowerPerformanceTabViewModel>
    {
        /// <summary>
        /// Each read repeats the lookup by id rather than caching the view, so these properties are
        /// only usable once the fragment's view exists, as in CreateBindings and Localize.
        /// </summary>
        private FollowerGeneralCardView General => FindViewById<FollowerGeneralCardView>(Resource.Id.FollowerPerformanceGeneralCardView);
        private FollowerRoiCardView RoiChart => FindViewById<FollowerRoiCardView>(Resource.Id.FollowerPerformanceRoiChartCardView);
        private FollowerTradeStatisticCardView TradesStatistic => FindViewById<FollowerTradeStatisticCardView>(Resource.Id.FollowerPerformanceTradeStatisticCardView);
        private StrategyProviderDetailsCardView Details => FindViewById<StrategyProviderDetailsCardView>(Resource.Id.StrategyProviderDetailsCardView);
        
        //titles
        private TextView InvestmentStatsTextView => FindViewById<TextView>(Resource.Id.FollowerPerformanceInvestmentStatsTextView);
        private TextView StrategyDetailsLinkTextView => FindViewById<TextView>(Resource.Id.FollowerPerformanceStrategyDetailsLinkTextView);
        
        protected override int LayoutId => Resource.Layout.follower_performance_tab_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<FollowerPerformanceTabViewModel>, FollowerPerformanceTabViewModel> bindingSet)
        {
            // Calling the base first keeps any bindings the TabFragment base sets up before the
            // card bindings are added.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(General, vm => vm.GeneralCardViewModel);
            bindingSet.BindDataContext(RoiChart, vm => vm.RoiCardViewModel);
            bindingSet.BindDataContext(TradesStatistic, vm => vm.TradeStatisticCardViewModel);
            // A null StrategyProviderDetailsCardViewModel turns the card Gone, so it takes no
            // layout space; a non-null one makes it visible and it gets the same object as its
            // data context below.
            bindingSet.BindVisibility(Details, vm => vm.StrategyProviderDetailsCardViewModel, NullToGoneNotNullToVisibleConverter.Instance);
            bindingSet.BindDataContext(Details, vm => vm.StrategyProviderDetailsCardViewModel);
            // Tapping the link runs NavigateToRelatedStrategyProviderCommand.
            bindingSet.BindClick(StrategyDetailsLinkTextView, vm => vm.NavigateToRelatedStrategyProviderCommand);
            // The link is hidden (Gone) whenever CanNavigateToRelatedStrategyProvider is false, so
            // the command cannot be triggered from here.
            bindingSet.BindVisibility(StrategyDetailsLinkTextView, vm => vm.CanNavigateToRelatedStrategyProvider, TrueToVisibleFalseToGoneConverter.Instance);
        }
        
        protected override void Localize(View view)
        {
            base.Localize(view);
            
            InvestmentStatsTextView.Text = MobileStrings.Copy_InvestmentStats;
            StrategyDetailsLinkTextView.Text = MobileStrings.Copy_GoToStrategy;
        }
    }
}
