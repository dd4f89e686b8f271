/*
 * Draws a three-month follower chart. Each month has a bar view, whose Percent property is bound
 * to a numeric value, and a text label bound to a preformatted caption, both on an
 * IStrategyProviderFollowersChartViewModel. The view receives that model as its data context from
 * the followers card. It has no Localize override, since every visible text comes from the model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Java-visible name that lets the followers card's layout contain this chart.
    /// </summary>
    [Register("mirinex.StrategyProviderFollowersChartView")]
    public class StrategyProviderFollowersChartView : BindableView<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel>
    {
        protected override int LayoutId => Resource.Layout.strategyproviderfollowerschartview;

        public StrategyProviderFollowersChartView(Context context) : base(context)
        {
        }

        public StrategyProviderFollowersChartView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<StrategyProviderFollowersChartView, IStrategyProviderFollowersChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // BindProperty reaches the bar's Percent through a view-side selector, because the bar
            // takes a number rather than text. Bar, label and model property must keep the same
            // month number, or a bar would sit under another month's caption.
            bindingSet
                .BindProperty(Month1Bar, view => view.Percent, vm => vm.Month1Percent)
                .BindText(Month1BarLabel, vm => vm.Month1FormattedLabel)

                .BindProperty(Month2Bar, view => view.Percent, vm => vm.Month2Percent)
                .BindText(Month2BarLabel, vm => vm.Month2FormattedLabel)

                .BindProperty(Month3Bar, view => view.Percent, vm => vm.Month3Percent)
                .BindText(Month3BarLabel, vm => vm.Month3FormattedLabel);
        }

        #region Widgets
        
        /// <summary>
        /// The bars and labels are looked up afresh on each access, in Month1 to Month3 order to
        /// match the bindings above.
        /// </summary>
        private StrategyProviderFollowersChartBarView Month1Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.strategyProviderDetailsFollowersChartMonth1Bar);
        private Android.Widget.TextView Month1BarLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersChartMonth1Label);
        private StrategyProviderFollowersChartBarView Month2Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.strategyProviderDetailsFollowersChartMonth2Bar);
        private Android.Widget.TextView Month2BarLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersChartMonth2Label);
        private StrategyProviderFollowersChartBarView Month3Bar => FindViewById<StrategyProviderFollowersChartBarView>(Resource.Id.strategyProviderDetailsFollowersChartMonth3Bar);
        private Android.Widget.TextView Month3BarLabel => FindViewById<Android.Widget.TextView>(Resource.Id.strategyProviderDetailsFollowersChartMonth3Label);

        #endregion
    }
}
