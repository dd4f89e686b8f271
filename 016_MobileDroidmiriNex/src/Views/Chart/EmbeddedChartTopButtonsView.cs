/*
 * Buttons shown over an embedded chart: a time-frame area that shows the current period as text
 * and runs a switch command on tap, and a full-screen control. Every control is looked up by id on
 * each access, and all of them are bound to the embedded chart view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("ctrader.EmbeddedChartTopButtonsView")]
    public class EmbeddedChartTopButtonsView : BindableConstraintView<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel>
    {
        private Android.Widget.FrameLayout FullScreenButtonArea => FindViewById<Android.Widget.FrameLayout>(Resource.Id.Chart_FullScreenButtonArea);

        private AppCompatImageButton FullScreenButton => FindViewById<AppCompatImageButton>(Resource.Id.Chart_FullScreenButton);

        private Android.Widget.FrameLayout ChartFramePeriodButtonArea => FindViewById<Android.Widget.FrameLayout>(Resource.Id.Chart_ChartFramePeriodButtonArea);

        private Android.Widget.TextView ChartFramePeriodTextView => FindViewById<Android.Widget.TextView>(Resource.Id.Chart_ChartFramePeriodTextView);

        public EmbeddedChartTopButtonsView(Context context) : base(context)
        {
        }

        public EmbeddedChartTopButtonsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.Chart_EmbeddedChartTopButtonsView;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<EmbeddedChartTopButtonsView, IEmbeddedChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The period area uses BindClickButIgnoreQuickClick, unlike the full-screen controls,
            // which use plain BindClick.
            bindingSet.BindClickButIgnoreQuickClick(ChartFramePeriodButtonArea, v => v.SwitchTimeFrameShortTapCommand);
            // The period value is turned into display text by ChartFramePeriodToStringConverter.
            bindingSet.BindText(ChartFramePeriodTextView, v => v.ChartFramePeriodViewModel.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance);
            // The image button and its surrounding frame both run ShowFullScreenChartCommand, so a
            // tap on the frame around the icon also opens the full-screen chart.
            bindingSet.BindClick(FullScreenButton, v => v.ShowFullScreenChartCommand);
            bindingSet.BindClick(FullScreenButtonArea, v => v.ShowFullScreenChartCommand);
        }
    }
}
