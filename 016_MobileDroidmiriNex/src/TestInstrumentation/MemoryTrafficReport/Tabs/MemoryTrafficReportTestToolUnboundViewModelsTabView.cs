/*
 * Unbound view models tab of the memory traffic report; only its layout is supplied here.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs
{
	public class MemoryTrafficReportTestToolUnboundViewModelsTabView : TabFragment<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel>
	{
		/// <summary>
		/// With no CreateBindings override, the layout gets only what TabFragment sets up.
		/// </summary>
		protected override int LayoutId => Resource.Layout.MemoryTrafficReportTestToolUnboundViewModelsTabView;
	}
}
