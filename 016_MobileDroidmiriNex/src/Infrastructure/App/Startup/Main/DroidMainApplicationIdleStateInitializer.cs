/*
 * Extends the shared idle-state startup step with Android-specific services. It creates them by
 * resolving them from the container and discarding the results. After the base step it resolves a
 * fixed group of services. Tutorial daemons are added only when the build shows the tutorial. The
 * keep-alive service is added only for silent-start builds below Android O. Extra instrumentation
 * is added when test tools are enabled. The theme provider, and under test tools the thread-policy
 * initializer, are resolved through the UI-thread dispatcher and queued without being awaited.
 */
using Android.OS;
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Mobile.Droid.miriNex.Infrastructure.Warmup;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Tutorial.Daemons.Analytic;
using Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.TestInstrumentation.GarbageCollection;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class DroidMainApplicationIdleStateInitializer : MainApplicationIdleStateInitializer
    {
        /// <summary>
        /// Used only to queue resolutions that must run on the UI thread; the main-thread
        /// dispatcher is handed to the base class instead.
        /// </summary>
        private readonly Core.Framework.Extension.Threading.IUIThreadDispatcher _uiThreadDispatcher;
        
        public DroidMainApplicationIdleStateInitializer(Core.Framework.Extension.Threading.IMainThreadDispatcher mainThreadDispatcher,
            IBuildConfiguration buildConfiguration, IComponentContext componentContext, Core.Framework.Extension.Threading.IUIThreadDispatcher uiThreadDispatcher)
            : base(buildConfiguration, mainThreadDispatcher, componentContext)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        protected override void Initialize()
        {
            base.Initialize();
            Resolve<StartupTypeReporter>();
            Resolve<WarmUpServiceManager>();
            Resolve<IDroidMemoryCleanupUIThreadService>();
            Resolve<IHideKeyboardOnNavigationMonitor>();
            Resolve<IChartSettingsPersistenceService>();
            InitializeTutorialIfNeed();

            // Both sides are cast to int so API levels compare numerically. With silent start
            // enabled, API 25 creates the keep-alive service and API 26 (O) does not.
            if (Resolve<IDroidBuildConfiguration>().IsSilentStartEnabled && (int)Build.VERSION.SdkInt < (int)BuildVersionCodes.O)
            {
                Resolve<KeepAliveService>();
            }

            if (TestTools.AreEnabled)
            {
                // The leak detector is only created on API level P (28) or newer.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.P)
                {
                    Resolve<AndroidLeakDetector>();
                }
                Resolve<Mobile.Infrastructure.TestInstrumentation.GarbageCollection.GCReportService>();

                // The result of ExecuteAsync is not awaited, so Initialize does not wait for this
                // resolution to finish.
                _uiThreadDispatcher.ExecuteAsync(()=> Resolve<UIThreadPolicyInitializer>());
            }

            _uiThreadDispatcher.ExecuteAsync(()=>
            {
                Resolve<IApplicationThemeForUIThreadProvider>();
            });
        }

        /// <summary>
        /// Resolves the tutorial analytic and move-to-view daemons only when the build
        /// configuration enables the tutorial; otherwise neither is created.
        /// </summary>
        private void InitializeTutorialIfNeed()
        {
            if (!BuildConfiguration.ShowTutorial)
            {
                return;
            }

            Resolve<ITutorialAnalyticDaemon>();
            Resolve<IMoveToViewForTutorialDaemon>();
        }
    }
}
