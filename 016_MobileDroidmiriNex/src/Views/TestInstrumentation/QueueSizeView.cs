/*
 * Shows three queue size figures, High, Middle and Low, under a fixed title. Each figure is a
 * plain text binding to the IQueueSizeViewModel property of the same name. Localize sets the
 * title.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    [Register("mirinex.QueueSizeView")]
    public class QueueSizeView : BindableView<QueueSizeView, IQueueSizeViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.QueueSizeLayout;

        public QueueSizeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        { }

        /// <summary>
        /// No converter is given, so each value is shown as whatever text the binding's default
        /// conversion produces.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<QueueSizeView, IQueueSizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(HighTextView, vm => vm.High);
            bindingSet.BindText(MiddleTextView, vm => vm.Middle);
            bindingSet.BindText(LowTextView, vm => vm.Low);
        }

        protected override void Localize()
        {
            base.Localize();
            // The title is a fixed English string, in the same way as the other test
            // instrumentation views.
            TitleTextView.Text = "Queue Size";
        }

        TextView HighTextView => FindViewById<TextView>(Resource.Id.highTextView);
        TextView MiddleTextView => FindViewById<TextView>(Resource.Id.middleTextView);
        TextView LowTextView => FindViewById<TextView>(Resource.Id.lowTextView);
        TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
    }
}
