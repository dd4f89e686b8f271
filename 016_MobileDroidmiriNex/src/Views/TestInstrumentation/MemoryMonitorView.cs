/*
 * Hosts the memory monitor panel. It inflates the MemoryMonitorView layout, sets fixed English
 * captions and text colours, and binds the view model's four chart series, counters, recording
 * state and commands to child views. The chart canvas receives each series through a property
 * binding, and every change makes it recompute its ranges and redraw. Child views are looked up by
 * id each time one of their properties is read.
 */
#nullable enable
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.Memory;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    /// <summary>
    /// The registered Java name allows layout XML to inflate this view as
    /// mirinex.MemoryMonitorView.
    /// </summary>
    [global::Android.Runtime.Register("mirinex.MemoryMonitorView")]
    public class MemoryMonitorView : BindableView<MemoryMonitorView, IMemoryMonitorViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.MemoryMonitorView;

        public MemoryMonitorView(Context context, IAttributeSet? attributeSet) : base(context, attributeSet)
        {
        }

        protected override void Localize()
        {
            base.Localize();
            ResetTrafficButton.Text = "Reset Traffic";
            GCCollectButton.Text = "GC.Collect";
            ReportButton.Text = "Report";
            Remove10TicksFromMemoryTrackingObjectsDataButton.Text = "<< 10 sec";
            // The warning is split across three lines with Environment.NewLine. Its visibility is
            // bound to IsRecording, so it shows only during a recording session.
            RecordingWarningTextView.Text = "WARNING" + Environment.NewLine + "Memory Traffic Recording Session is in progress" + Environment.NewLine + "It may DRAMATICALLY slow down the application";
        }

        protected override void ApplyStyles()
        {
            // The allocated and collected labels use the same colour resources as the allocation
            // lines and collected markers on the chart, so each label matches its series.
            ManagedMemoryTextView.SetTextColor(ColorExtensions.ColorFromResourceId(Resource.Color.memory_monitor_managed_text));
            AllocatedCountTextView.SetTextColor(ColorExtensions.ColorFromResourceId(Resource.Color.memory_monitor_allocated));
            CollectedCountTextView.SetTextColor(ColorExtensions.ColorFromResourceId(Resource.Color.environment_live));

            // The custom value label is hidden here even though it still receives a text binding
            // in CreateBindings. The base styles are applied after these overrides.
            CustomValueTextView.Visibility = ViewStates.Gone;
            base.ApplyStyles();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MemoryMonitorView, IMemoryMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each property binding pushes one series into the chart canvas. The allocations range
            // there is only computed once both the allocated and collected series have been set.
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.MemoryTrackingObjectsPoints, vm => vm.MemoryTrackingObjectsChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.AllocatedObjectsPoints, vm => vm.MemoryTrackingObjectsAllocatedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.CollectedObjectsPoints, vm => vm.MemoryTrackingObjectsCollectedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.ManagedMemoryUsedPoints, vm => vm.ManagedMemoryUsedChartPoints);

            // The format wraps the count, so a count of 250 fills the format as MTO(250).
            bindingSet.BindText(MemoryTrackingObjectsCountTextView, vm => vm.MemoryTrackingObjectsCount, ValueToFormattedStringOrDashConverter.Instance, "MTO({0})");
            bindingSet.BindVisibility(RecordingWarningTextView, vm => vm.IsRecording);

            bindingSet.BindClick(ResetTrafficButton, vm => vm.ResetTrafficStatisticsCommand);
            bindingSet.BindClick(GCCollectButton, vm => vm.CollectGarbageCommand);
            bindingSet.BindClick(Remove10TicksFromMemoryTrackingObjectsDataButton, vm => vm.Remove10TicksFromMemoryTrackingObjectsDataCommand);
            bindingSet.BindClick(ReportButton, vm => vm.OpenReportCommand);
            bindingSet.BindClick(ToggleRecordingImageButton, vm => vm.ToggleRecordingCommand);
            // The icon shows ic_recording while IsRecording is true and ic_record otherwise.
            // Clicks go to ToggleRecordingCommand, which is bound just above.
            bindingSet.BindDrawableId(ToggleRecordingImageButton, vm => vm.IsRecording, value => value
                ? Resource.Drawable.ic_recording
                : Resource.Drawable.ic_record);

            bindingSet.BindText(CustomValueTextView, vm => vm.CustomValue, ValueToFormattedStringOrDashConverter.Instance, "({0})");
            bindingSet.BindText(ManagedMemoryTextView, vm => vm.ManagedMegabytes, ValueToFormattedStringOrDashConverter.Instance, "Managed {0}MB");
            bindingSet.BindText(AllocatedCountTextView, vm => vm.AllocatedCount, ValueToFormattedStringOrDashConverter.Instance, "Allocated({0})");
            bindingSet.BindText(CollectedCountTextView, vm => vm.CollectedCount, ValueToFormattedStringOrDashConverter.Instance, "Collected({0})");
        }

        /// <summary>
        /// Each property calls FindViewById on every read and needs the inflated layout. Every id
        /// is prefixed with MemoryMonitorView_ to match this view's layout.
        /// </summary>
        private TextView CustomValueTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_CustomValueTextView);
        private TextView ManagedMemoryTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_ManagedMemoryTextView);
        private TextView AllocatedCountTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_AllocatedCountTextView);
        private TextView CollectedCountTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_CollectedCountTextView);
        private TextView MemoryTrackingObjectsCountTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_MemoryTrackingObjectsCountTextView);
        private TextView RecordingWarningTextView => FindViewById<TextView>(Resource.Id.MemoryMonitorView_RecordingWarningTextView);
        private MemoryMonitorChartCanvasView MemoryMonitorChartCanvasView => FindViewById<MemoryMonitorChartCanvasView>(Resource.Id.MemoryMonitorView_MemoryMonitorChartCanvasView);
        private Button ResetTrafficButton => FindViewById<Button>(Resource.Id.MemoryMonitorView_ResetMemoryTrafficButton);
        private Button GCCollectButton => FindViewById<Button>(Resource.Id.MemoryMonitorView_GCCollectButton);
        private Button ReportButton => FindViewById<Button>(Resource.Id.MemoryMonitorView_ReportButton);
        private ImageButton ToggleRecordingImageButton => FindViewById<ImageButton>(Resource.Id.MemoryMonitorView_ToggleRecordingImageButton);
        private Button Remove10TicksFromMemoryTrackingObjectsDataButton => FindViewById<Button>(Resource.Id.MemoryMonitorView_Remove10TicksFromMemoryTrackingObjectsDataButton);
    }
}
