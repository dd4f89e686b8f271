/*
 * Binds the strategy provider's ROI card. A horizontal list of statistic periods shows the view
 * model's periods and is bound to its selected period. The extended chart and the extremum view
 * both take their data from the same nested ROI chart view model. Localize sets the card title and
 * the update-interval note from localized strings.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as
    /// mirinex.StrategyProviderRoiCardView, so renaming it breaks any layout that uses the old
    /// name.
    /// </summary>
    [Register("mirinex.StrategyProviderRoiCardView")]
    public class StrategyProviderRoiCardView : BindableView<StrategyProviderRoiCardView,
        IStrategyProviderRoiCardViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_strategy_provider_roi_card_view;


        public StrategyProviderRoiCardView(Context context)
            : base(context)
        {
        }

        public StrategyProviderRoiCardView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderRoiCardView,
            IStrategyProviderRoiCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .Bind(StatisticPeriodItemsView)
                .For(v => v.ItemsSource)
                .To(vm => vm.StatisticPeriodsList);

            bindingSet
                .Bind(StatisticPeriodItemsView)
                .For(v => v.SelectedItem)
                .To(vm => vm.SelectedStatisticPeriod);

            // This view's context goes through RoiChartViewModel, so it shares the chart's nested
            // extremum view model rather than having one of its own.
            bindingSet
                .BindDataContext(RoiExtremumView, vm => vm.RoiChartViewModel.ExtremumViewModel);

            // The chart view's context is the whole ROI chart view model, the same object whose
            // extremum property feeds the view bound just above.
            bindingSet
                .BindDataContext(RoiChartView, vm => vm.RoiChartViewModel);
        }

        protected override void Localize()
        {
            base.Localize();
            CardLabel.Text = MobileStrings.ROI_Percent;
            // The note is fixed text; nothing in this view refreshes the card on that interval.
            UpdateIntervalLabel.Text = MobileStrings.StrategyProviderRoiCardView_Updated_every_15_min;
        }

        TextView CardLabel => FindViewById<TextView>(Resource.Id.cardLabel);
        TextView UpdateIntervalLabel => FindViewById<TextView>(Resource.Id.updateIntervalLabel);
        RoiExtremumView RoiExtremumView => FindViewById<RoiExtremumView>(Resource.Id.roiExtremumView);
        ExtendedRoiChartView RoiChartView => FindViewById<ExtendedRoiChartView>(Resource.Id.roiChartView);
        HorizontalStatisticPeriodItemsView StatisticPeriodItemsView =>
            FindViewById<HorizontalStatisticPeriodItemsView>(Resource.Id.statisticPeriodItemsView);
    }
}
