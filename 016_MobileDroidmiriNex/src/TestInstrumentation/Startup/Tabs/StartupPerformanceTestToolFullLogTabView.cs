/*
 * Shows the full startup performance log as text in a tab, with a button that copies the full
 * report. CreateBindings binds the log string to the text view and the button click to
 * CopyFullReportToClipboardCommand, and Localize sets the button caption.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolFullLogTabView : TabFragment<IStartupPerformanceTestToolFullLogTabViewModel>
    {
        private TextView FullLogContentView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolFullLogTabView_FullLogContentTextView);

        private Button CopyToClipboardButton => FindViewById<Button>(Resource.Id.StartupPerformanceTestToolFullLogTabView_FullLogCopyToClipboardButton);

        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolFullLogTabView;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolFullLogTabViewModel>, IStartupPerformanceTestToolFullLogTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FullLogContentView, model => model.FullLog)
                .BindClick(CopyToClipboardButton, model => model.CopyFullReportToClipboardCommand);
        }

        /// <summary>
        /// Sets the caption before calling the base Localize, the reverse of the order used by the
        /// other views here, which call base first.
        /// </summary>
        protected override void Localize(View view)
        {
            CopyToClipboardButton.Text = "Copy to Clipboard";
            base.Localize(view);
        }
    }
}
