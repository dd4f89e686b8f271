/*
 * Reacts to a change of the app's current culture on Android by first persisting state and then
 * either restarting the whole process or refreshing the main activity. The base class calls
 * CurrentCultureChanged, which queues Apply on the main-thread dispatcher. Apply saves through the
 * persistence service before anything else. If the base class's ShouldRestartApplication is set,
 * it sends a launch intent and kills the process. Otherwise it checks on the main thread whether
 * the new culture's layout direction differs, then uses the UI-thread dispatcher to either
 * recreate MainActivity or call its SetupApps.
 */
using System.Threading.Tasks;
using Common.Domain.Persistence;
using Common.ViewModels.Localization;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    public class DroidLanguageSwitchHandler : LanguageSwitchBaseHandler
    {
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPhoneCultureService _phoneCultureService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IPersistenceService _persistenceService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidLanguageSwitchHandler));

        public DroidLanguageSwitchHandler(
            ICurrentCultureService currentCultureService,
            IPersistenceService persistenceService,
            ITopViewModelService topViewModelService,
            IUIThreadMainActivityProvider mainActivityProvider,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IPhoneCultureService phoneCultureService)
            : base(currentCultureService , topViewModelService)
        {
            // Construction is asserted to run on the main thread; building this handler from any
            // other thread fails the assertion.
            ThreadAssert.IsMain();
            _currentCultureService = currentCultureService;
            _persistenceService = persistenceService;
            _mainActivityProvider = mainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _phoneCultureService = phoneCultureService;
        }

        protected override void CurrentCultureChanged()
        {
            // The dispatcher call is not awaited, so CurrentCultureChanged returns before saving,
            // restarting or refreshing has finished.
            _mainThreadDispatcher.ExecuteAsync(async () => await Apply() , DispatcherPriority.Middle , PublicCancellationToken.None);
        }

        private async Task Apply()
        {
            // Saving comes first because the restart path kills the process right after, and
            // nothing after that point could persist state.
            await _persistenceService.SaveAsync();
            if (ShouldRestartApplication)
            {
                RestartApp();
            }
            else
            {
                // The direction check runs here on the main thread, before the work moves to the
                // UI-thread dispatcher; its result picks between recreating the activity and a
                // lighter SetupApps refresh.
                bool shouldRecreateActivity = _phoneCultureService.CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(_currentCultureService.GetCurrentCultureName());
                await _uiThreadDispatcher.ExecuteAsync(async () =>
                {
                    // With no main activity, or one that is not a MainActivity, the refresh is
                    // skipped entirely.
                    if (!(_mainActivityProvider.MainActivity is MainActivity mainActivity))
                        return;
                    if (shouldRecreateActivity)
                        mainActivity.Recreate();
                    else
                        await mainActivity.SetupApps();
                }, DispatcherPriority.High, PublicCancellationToken.None);
            }
        }

        private static void RestartApp()
        {
            // The launch intent goes out before the kill so the app comes back up; if
            // sendLaunchIntent returns early, the process is still killed and nothing is
            // relaunched.
            sendLaunchIntent();
            killProcess();
        }

        private static void killProcess()
        {
            _logger.Info("Application is being killed for language changing");
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        private static void sendLaunchIntent()
        {
            string packageName = Android.App.Application.Context.PackageName;
            Android.Content.PM.PackageManager packageManager = Android.App.Application.Context.PackageManager;
            // A missing package name, package manager or launch intent makes this return without
            // starting anything.
            if (packageName == null || packageManager == null)
                return;
            Android.Content.Intent launchIntentForPackage = packageManager.GetLaunchIntentForPackage(packageName);
            if (launchIntentForPackage == null)
                return;
            // NewTask is required because the activity is started from the application context
            // rather than from an activity.
            launchIntentForPackage.AddFlags(Android.Content.ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(launchIntentForPackage);
        }
    }
}
