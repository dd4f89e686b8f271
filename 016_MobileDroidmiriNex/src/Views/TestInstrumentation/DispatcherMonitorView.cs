/*
 * Shows dispatcher monitoring data in a bindable view. It inflates the DispatcherMonitorView
 * layout, then binds a nested QueueSizeView to its own child view model, and binds a title and a
 * loading value shown as a percentage. The child views are properties that call FindViewById on
 * every read, so they only resolve once the layout has been inflated.
 */
#nullable enable
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as
    /// mirinex.DispatcherMonitorView, so renaming it breaks inflation.
    /// </summary>
    [global::Android.Runtime.Register("mirinex.DispatcherMonitorView")]
    public class DispatcherMonitorView : BindableView<DispatcherMonitorView, IDispatcherMonitorViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.DispatcherMonitorView;

        public DispatcherMonitorView(Context context, IAttributeSet? attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DispatcherMonitorView, IDispatcherMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The nested view gets QueueSizeViewModel as its data context, so it binds against
            // that child model instead of this view model.
            bindingSet.BindDataContext(QueueSizeView, vm => vm.QueueSizeViewModel);

            bindingSet.BindText(TitleTextView, vm => vm.Title);
            // The format string turns a loading value of 42 into the text 42%.
            bindingSet.BindText(LoadingTextView, vm => vm.LoadingViewModel.Loading, StringFormatConverter.Instance, "{0}%");
        }

        private QueueSizeView QueueSizeView => FindViewById<QueueSizeView>(Resource.Id.DispatcherMonitorView_QueueSizeView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.DispatcherMonitorView_TitleTextView);
        private TextView LoadingTextView => FindViewById<TextView>(Resource.Id.DispatcherMonitorView_LoadingTextView);
    }
}
