/*
 * Constructing this class installs a process-wide StrictMode VM policy that caps live instances of
 * the main activity and the main screen views. Breaches are reported through the leak listener and
 * to logcat.
 */
using Android.OS.Strictmode;
using Android.OS;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class AndroidLeakDetector
    {
        /// <summary>
        /// More than 4 live MainActivity instances counts as a violation, while each listed view
        /// type allows 20.
        /// </summary>
        private const int InstanceLimitForMainActivity = 4;
        private const int InstanceLimitForFragments = 20;

        public AndroidLeakDetector()
        {
            // The executor runs callbacks inline, so the listener fires on the thread StrictMode
            // reports from.
            var leakDetectedExecutor = new MainActivityLeakDetectedExecutor();
            var leakDetectedListener = new MainActivityLeakDetectedListener();

            var builder = new StrictMode.VmPolicy.Builder()
                .SetClassInstanceLimit(Class.FromType(typeof(MainActivity)), InstanceLimitForMainActivity)
                .SetClassInstanceLimit(Class.FromType(typeof(TradeAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(CopyAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(BlotterAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(FundsManagementAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(ChatAppView)), InstanceLimitForFragments)
                .PenaltyListener(leakDetectedExecutor, leakDetectedListener)
                .PenaltyLog();
            
            // Replaces any VM policy set earlier in the process, so a later SetVmPolicy call would
            // in turn drop these limits.
            StrictMode.SetVmPolicy(builder.Build());
        }
    }
}
