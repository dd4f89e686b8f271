/*
 * Hosts three child monitors and a tracing title for the performance test tools. It hands each
 * child its own sub view model from IPerformanceMonitorViewModel via data-context bindings. One
 * SamplingView and two DispatcherMonitorView instances, told apart by resource id, then bind their
 * own controls against those sub view models.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    /// <summary>
    /// Registered under this Java name so layout XML can refer to this view by it.
    /// </summary>
    [Register("mirinex.PerformanceMonitorView")]
    public class PerformanceMonitorView : BindableView<PerformanceMonitorView, IPerformanceMonitorViewModel>
    {
        /// <summary>
        /// A get-only auto-property, so the layout id is read once when the instance is created.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.PerformanceMonitorLayout;
        public PerformanceMonitorView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        { }

        /// <summary>
        /// BindDataContext sets each child's binding context, so the child's own bindings resolve
        /// against the sub view model rather than this one.
        /// </summary>
        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<PerformanceMonitorView, IPerformanceMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindDataContext(SamplingView, vm => vm.SamplingViewModel);
            bindingSet.BindDataContext(MainThreadMonitorView, vm => vm.MainThreadMonitorViewModel);
            bindingSet.BindDataContext(UIThreadMonitorView, vm => vm.UIThreadMonitorViewModel);
        }

        protected override void Localize()
        {
            base.Localize();
            // The title is a fixed English literal, not a localized string.
            TracingTitleTextView.Text = "Tracing";
        }

        SamplingView SamplingView => FindViewById<SamplingView>(Resource.Id.samplingView);

        Android.Widget.TextView TracingTitleTextView => FindViewById<Android.Widget.TextView>(Resource.Id.tracingTextView);

        DispatcherMonitorView MainThreadMonitorView => FindViewById<DispatcherMonitorView>(Resource.Id.dispatcherMonitorView);
        DispatcherMonitorView UIThreadMonitorView => FindViewById<DispatcherMonitorView>(Resource.Id.uIThreadMonitorView);
    }
}
