/*
 * Full-screen tabbed host for the memory traffic report, adding nothing beyond fixing its view
 * model type.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
	public class MemoryTrafficReportTestToolView : BaseFullScreenTabbedFragment<IMemoryTrafficReportTestToolViewModel>
	{
	}
}
