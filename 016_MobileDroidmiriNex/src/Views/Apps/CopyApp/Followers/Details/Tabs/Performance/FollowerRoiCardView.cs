/*
 * Shows a follower's ROI card, made of a statistic period selector, an ROI chart and its extremum
 * summary, bound to an IFollowerRoiCardViewModel. The Register attribute gives it a fixed Java
 * name so layouts can declare it. The base BindableView inflates the layout from LayoutId and then
 * calls CreateBindings and Localize. The period strip takes its items and selection from the view
 * model. The chart and extremum views are handed RoiChartViewModel and its ExtremumViewModel, so
 * both draw from the same chart view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.RoiChartCard;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// The registered name is what layout XML uses to inflate this class, so renaming it requires
    /// updating every layout that references it.
    /// </summary>
    [Register("mirinex.FollowerRoiCardView")]
    public class FollowerRoiCardView : global::Mobile.Droid.miriNex.Views.Controls.BindableView<FollowerRoiCardView, IFollowerRoiCardViewModel>
    {
        private TextView CardLabel => FindViewById<TextView>(Resource.Id.followerPerformanceRoiCardLabel);
        private TextView UpdateIntervalLabel => FindViewById<TextView>(Resource.Id.followerPerformanceRoiUpdateIntervalLabel);
        private RoiExtremumView RoiExtremumView => FindViewById<RoiExtremumView>(Resource.Id.followerPerformanceRoiExtremumView);
        private ExtendedRoiChartView RoiChartView => FindViewById<ExtendedRoiChartView>(Resource.Id.followerPerformanceRoiChartView);
        private HorizontalStatisticPeriodItemsView StatisticPeriodItemsView => FindViewById<HorizontalStatisticPeriodItemsView>(Resource.Id.followerPerformanceRoiStatisticPeriodItemsView);

        protected override int LayoutId { get; } = Resource.Layout.follower_roi_card;
        
        /// <summary>
        /// Constructor for creating the view from code, with no XML attributes.
        /// </summary>
        public FollowerRoiCardView(Context context) : base(context)
        {            
        }

        /// <summary>
        /// Constructor used when the view is inflated from XML, where the attribute set is passed
        /// in.
        /// </summary>
        public FollowerRoiCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerRoiCardView, IFollowerRoiCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The period list and the selected period are bound separately, so the strip's
            // SelectedItem tracks SelectedStatisticPeriod on the view model.
            bindingSet.Bind(StatisticPeriodItemsView).For(v => v.ItemsSource).To(vm => vm.StatisticPeriodsList);
            bindingSet.Bind(StatisticPeriodItemsView).For(v => v.SelectedItem).To(vm => vm.SelectedStatisticPeriod);
            
            // The extremum view binds through the nested path RoiChartViewModel.ExtremumViewModel,
            // so it follows the same chart view model as the chart view on the next line.
            bindingSet.BindDataContext(RoiExtremumView, vm => vm.RoiChartViewModel.ExtremumViewModel);
            bindingSet.BindDataContext(RoiChartView, vm => vm.RoiChartViewModel);
        }
        
        protected override void Localize()
        {
            base.Localize();

            CardLabel.Text = MobileStrings.ROI_Percent;
            UpdateIntervalLabel.Text = MobileStrings.FollowerRoiCardView_UpdatedOnADailyBasis;
        }
    }
}
