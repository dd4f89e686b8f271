/*
 * Shows UI thread sampling results: a loading percentage and a maximum waiting time in
 * milliseconds, each with a fixed English label. Values come from ISamplingViewModel through
 * StringFormatConverter. PerformanceMonitorView supplies this view's data context through its
 * SamplingViewModel.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    [Register("mirinex.SamplingView")]
    public class SamplingView : BindableView<SamplingView, ISamplingViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.SamplingLayout;

        public SamplingView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        { }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SamplingView, ISamplingViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The converter parameter is the format string, so a Loading of 42 is shown as "42%"
            // and a MaxWaitingTimeInMilliseconds of 16 as "16 ms".
            bindingSet.BindText(LoadingValueTextView, vm => vm.Loading, StringFormatConverter.Instance, "{0}%");
            bindingSet.BindText(LagValueTextView, vm => vm.MaxWaitingTimeInMilliseconds, StringFormatConverter.Instance, "{0} ms");
        }

        protected override void Localize()
        {
            base.Localize();
            // The three labels are set once as English literals; only the two value fields are
            // bound.
            TitleTextView.Text = "Sampling UI Thread";
            LoadingTitleTextView.Text = "Loading";
            LagTitleTextView.Text = "Lag time";
        }
        
        TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        TextView LoadingTitleTextView => FindViewById<TextView>(Resource.Id.loadingTitleTextView);
        TextView LoadingValueTextView => FindViewById<TextView>(Resource.Id.loadingValueTextView);

        /// <summary>
        /// The lag title's resource id does not follow the TextView suffix used by the other ids in
        /// this layout.
        /// </summary>
        TextView LagTitleTextView => FindViewById<TextView>(Resource.Id.lagTitle);
        TextView LagValueTextView => FindViewById<TextView>(Resource.Id.lagValueTextView);
    }
}
