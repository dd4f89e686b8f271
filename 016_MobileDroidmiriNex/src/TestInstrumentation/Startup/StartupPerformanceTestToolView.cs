/*
 * Declares the full-screen tabbed startup performance screen; all its behavior comes from
 * BaseFullScreenTabbedFragment.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class StartupPerformanceTestToolView : BaseFullScreenTabbedFragment<IStartupPerformanceTestToolViewModel>
    {
    }
}
