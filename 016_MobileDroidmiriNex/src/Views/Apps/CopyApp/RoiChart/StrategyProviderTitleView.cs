/*
 * Shows a title with Demo and Live badges. CreateBindings ties the title text and each badge's
 * visibility to the view model, and Localize fills the badge texts with localized strings. Both
 * methods look up the badge views by id in the strategy_provider_title layout.
 */
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Android.Widget;
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    public class StrategyProviderTitleView :
        BindableView<StrategyProviderTitleView, IStrategyProviderTitleViewModel>
    {
        public StrategyProviderTitleView(Context context)
            : base(context)
        {
        }

        public StrategyProviderTitleView(Context context, Android.Util.IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.strategy_provider_title;

        #region Overrides of BindableView<StrategyProviderTitleView,IStrategyProviderTitleViewModel>

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet
            <StrategyProviderTitleView, IStrategyProviderTitleViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var demoTextView = FindViewById<TextView>(Resource.Id.DemoTextView);
            var liveTextView = FindViewById<TextView>(Resource.Id.LiveTextView);
            var titleTextView = FindViewById<TextView>(Resource.Id.RoiChartTitleTextView);

            // Demo and Live visibility come from two separate flags, so the view shows whatever
            // combination the view model reports.
            bindingSet
                .BindVisibility(demoTextView, viewModel => viewModel.IsDemo)
                .BindVisibility(liveTextView, viewModel => viewModel.IsLive)
                .BindText(titleTextView, viewModel => viewModel.Title);
        }

        /// <summary>
        /// Only the fixed badge labels are set here; the title text comes from the binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            var demoTextView = FindViewById<TextView>(Resource.Id.DemoTextView);
            demoTextView.Text = MobileStrings.Demo;

            var liveTextView = FindViewById<TextView>(Resource.Id.LiveTextView);
            liveTextView.Text = MobileStrings.Live;
        }
        #endregion
    }
}
