/*
 * Closes the main activity on the UI thread, taking it from the provider and only logging a
 * warning when none is available.
 */
using AndroidApp = Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FinishActivityService : IFinishActivityService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FinishActivityService));

        private readonly IUIThreadMainActivityProvider _mainActivityProvider;

        public FinishActivityService(IUIThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void FinishLastActivity()
        {
            // ThreadAssert checks that this runs on the UI thread before the activity is read.
            ThreadAssert.IsUI();
            MainActivity? activity = _mainActivityProvider.MainActivity;
            if (activity == null)
            {
                _logger.Warn($"Cannot finish {nameof(MainActivity)} because it is null");
                return;
            }
            
            _logger.Info($"Finishing {nameof(MainActivity)}");
            // On Lollipop (API 21) and later, FinishAndRemoveTask also removes the task from the
            // recents list; older versions fall back to plain Finish.
            if ((int) Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                activity.FinishAndRemoveTask();
            }
            else
            {
                activity.Finish();
            }
        }
    }
}
