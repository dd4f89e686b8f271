/*
 * Shows a full-screen confirmation before copying of a strategy provider stops, with the account
 * equity, the fees to be charged, a ROI chart, warnings and a button that runs StopCopyingCommand.
 * The chart and title child views take their own sub view models as data context. The value texts
 * and info buttons bind directly to strings and tooltip commands. Localize sets only the fixed
 * titles and warning texts, and all figures come from bindings. A progress bar stands in for the
 * content until the view model reports IsInitialized.
 */
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StopCopying
{
    public class StopCopyingView : BaseFullScreenFragment<IStopCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.StopCopyingView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStopCopyingViewModel>, IStopCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The chart and title views get sub view models as data context, so their inner
            // bindings resolve against those rather than against IStopCopyingViewModel.
            bindingSet.BindDataContext(RoiChartView, vm => vm.ChartViewModel)
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindText(EquityValueString, vm => vm.EquityString)
                .BindClick(EquityInfoButton, vm => vm.OpenEquityTooltipCommand)
                .BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString)
                .BindClick(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand)
                .BindText(ManagementFeeValueString, vm => vm.ManagementFeeString)
                .BindClick(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand)
                .BindClick(StopCopyingButton, vm => vm.StopCopyingCommand)
                .BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageDeactivateStopLossVisible)
                .BindClick(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand);

            // A plain and an inverted binding on the same flag switch between the two: the
            // progress bar shows while IsInitialized is false, and the content shows once it turns
            // true.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only labels are set here; the equity and fee figures beside them come from the
            // bindings in CreateBindings.
            EquityCopyTradingAccountTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Copy_EquityCopyTradingAccountTitle;
            FeesToBeChargedTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Copy_FeesToBeChargedTitle;
            EquityTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.EquityColon;
            PerformanceFeeTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.ManagementFeeColon;
            WarningTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Copy_CloseWarningTitle;
            WarningMessageTextView.Text = Mobile.LocalizedStrings.MobileStrings.Copy_CloseWarningText;
            StopCopyingButton.Text = Mobile.LocalizedStrings.MobileStrings.Stop_Copying;
            WarningMessageAboutDeactivateStopLossTextView.Text = Mobile.LocalizedStrings.MobileStrings.YourEquityStopLossWillBeRemoved;
        }

        public override bool Prebind(IStopCopyingViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The stop button starts disabled, and the base result is ignored because true is
            // always returned.
            StopCopyingButton.Enabled = false;

            return true;
        }

        /// <summary>
        /// Each property looks up its view again on every access rather than caching it, so it
        /// works only once the layout holding these ids is in place.
        /// </summary>
        private RoiChartView RoiChartView => FindViewById<RoiChartView>(Resource.Id.RoiChartView);
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.StrategyProviderTitleView);
        private TextView EquityCopyTradingAccountTitleTextView => FindViewById<TextView>(Resource.Id.EquityCopyTradingAccountTitleTextView);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.FeesToBeChargedTitleTextView);
        private TextView EquityTitleTextView => FindViewById<TextView>(Resource.Id.EquityTitleTextView);
        private TextView EquityValueString => FindViewById<TextView>(Resource.Id.EquityValueString);
        private ImageView EquityInfoButton => FindViewById<ImageView>(Resource.Id.EquityInfoButton);
        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeTitleTextView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.PerformanceFeeValueString);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.PerformanceFeeInfoButton);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.ManagementFeeTitleTextView);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.ManagementFeeValueString);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.ManagementFeeFeeInfoButton);
        private TextView WarningTitleTextView => FindViewById<TextView>(Resource.Id.WarningTitleTextView);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.WarningMessageTextView);
        private Button StopCopyingButton => FindViewById<Button>(Resource.Id.StopCopyingButton);
        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.WarningMessageAboutDeactivateStopLossTextView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.WarningMessageAboutDeactivateStopLossInfoButton);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.WarningMessageAboutDeactivateStopLossLayout);
        /// <summary>
        /// MainContainer and ProgressBar are the pair toggled by IsInitialized in CreateBindings.
        /// </summary>
        private LinearLayout MainContainer => FindViewById<LinearLayout>(Resource.Id.MainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
    }
}
