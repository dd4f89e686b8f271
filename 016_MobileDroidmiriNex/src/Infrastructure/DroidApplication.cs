/*
 * Android Application subclass that boots the app. OnCreate starts startup timing, stores static
 * references, builds the root container, starts the root bootstrapper and then reports the initial
 * screen orientation. Afterwards it maps display rotation to portrait or landscape and raises
 * OrientationChanged on the main thread. It also turns configuration changes and system
 * trim-memory callbacks into mild or full cleanup events plus a recorded trim event. Several steps
 * resolve services from RootResolver and so depend on the bootstrapper started in OnCreate.
 * Logging goes to the Android log until the class logger is created at the end of bootstrapping.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels;
using MvvmCross.Core.Platform;
using AppCompatDelegate = AndroidX.AppCompat.App.AppCompatDelegate;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;
using System;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Connection;
using Mobile.Droid.miriNex.Infrastructure.App.Startup;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>
    /// The Name here and the Register attribute below give the Java peer the same fixed class name,
    /// so the manifest entry and the JNI binding refer to one class.
    /// </summary>
    [Application(
        Name     = "mobile.droid.ctrader.infrastructure.DroidApplication")]
    [MetaData("com.facebook.sdk.ApplicationId", Value = "@string/facebook_app_id")]
    [MetaData("io.branch.sdk.auto_link_disable", Value = "false")]
    [Android.Runtime.Register("mobile.droid.ctrader.infrastructure.DroidApplication")]
    public class DroidApplication : Application, IDroidApplication, IDroidMemoryUIThreadEventsSource, IDeviceOrientationProvider, IDroidSharedPreferencesProvider
    {
        private const string ApplicationName = "mobile.droid.ctrader.infrastructure.DroidApplication";
        /// <summary>
        /// Static and null until the end of InitializeBootstrapper; LogIt checks it to choose
        /// between the Android log and this logger.
        /// </summary>
        private static ILogger _logger;

        private IContainer _container;
        /// <summary>
        /// Last raw display rotation seen; UpdateOrientation compares each new rotation against it.
        /// </summary>
        private SurfaceOrientation _lastOrientation;
        /// <summary>
        /// Null until the first SetOrientation, so that first call always counts as a change and
        /// raises OrientationChanged.
        /// </summary>
        private DeviceOrientation? _orientation;
        private IWindowManager _windowManager;

        /// <summary>
        /// JNI constructor the Xamarin runtime uses when the Java side creates the application
        /// object; it only logs.
        /// </summary>
        protected DroidApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            LogIt("ctor");
        }

        /// <summary>
        /// Assigned in OnCreate and null before it runs.
        /// </summary>
        public static Application Current { get; private set; }

        #region Implementation of IDeviceOrientationProvider

        public DeviceOrientation? Orientation
        {
            get => _orientation;
            private set
            {
                // Repeated values are dropped, so subscribers only hear real portrait/landscape
                // flips.
                if (_orientation == value)
                {
                    return;
                }

                _orientation = value;

                // The event is raised later on the main thread at Middle priority and is not
                // awaited, so the setter returns before subscribers run.
                RootResolver.Instance.Resolve<IMainThreadDispatcher>()
                          .ExecuteAsync(
                                        () => OrientationChanged.Raise(_orientation.NotNull()),
                                        DispatcherPriority.Middle,
                                        PublicCancellationToken.None);
            }
        }

        public event Action<DeviceOrientation> OrientationChanged;

        #endregion

        /// <summary>
        /// Raised when the rotation changes while the foreground application state is active.
        /// </summary>
        public event Action MildMemoryCleanupRequired;

        /// <summary>
        /// Raised on a trim-memory callback when the app is active or the level is UiHidden.
        /// </summary>
        public event Action FullMemoryCleanupRequired;

        public override void OnCreate()
        {
            LogIt("OnCreate");
            // Timing starts first so the startup measurement covers the whole of OnCreate.
            TimeFromStartService.Instance.Start();
            InitializePerformanceMeasure();

            Current = this;

            base.OnCreate();
            // Kept so UpdateOrientation can read the current rotation on every configuration
            // change.
            _windowManager = Android.App.Application.Context.GetSystemService(WindowService).JavaCast<IWindowManager>();

            _lastOrientation = _windowManager.DefaultDisplay.Rotation;

            InitializeStatic();
            // Runs after InitializeStatic, so ApplicationContext.Instance and TestTools are set
            // before the container is built.
            InitializeBootstrapper();

            AppCompatDelegate.CompatVectorFromResourcesEnabled = true;

            LogIt("OnCreate completed");

            // Runs last, after InitializeBootstrapper; the Orientation setter resolves
            // IMainThreadDispatcher from RootResolver.
            SetOrientation();
        }

        private static void InitializePerformanceMeasure()
        {
            IPerformanceMeasurer instance;
            
            // Test-tool builds get the real measurer; other builds get the dummy one.
            if (!MobileBuildConfiguration.Instance.ShowTestTools)
            {
                instance = new DummyPerformanceMeasurer();
            }
            else
            {
                instance = new PerformanceMeasurer();
            }

            StartupPerformanceService.InitializeIfNeeded(instance);
            StartupPerformanceService.Instance.Start();
        }

        private void InitializeStatic()
        {
            Mobile.Droid.miriNex.Infrastructure.ApplicationContext.Initialize(this.ApplicationContext);
            TestTools.Initialize(MobileBuildConfiguration.Instance.ShowTestTools);
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            LogIt("OnConfigurationChanged changed");
            base.OnConfigurationChanged(newConfig);

            UpdateOrientation();
        }

        private void UpdateOrientation()
        {
            // Example: rotating from Rotation0 to Rotation180 passes this check, may raise
            // MildMemoryCleanupRequired and updates _lastOrientation. SetOrientation still yields
            // Portrait, so the setter returns early and no OrientationChanged follows.
            var newOrientation = _windowManager.DefaultDisplay.Rotation;
            if (newOrientation == _lastOrientation)
            {
                return;
            }
            
            _lastOrientation = newOrientation;

            LogIt("OnConfigurationChanged orientation changed");

            if (RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>().IsActive)
            {
                MildMemoryCleanupRequired.Raise();
            }

            SetOrientation();
        }

        private void SetOrientation()
        {
            // Rotation0 and Rotation180 map to Portrait, Rotation90 and Rotation270 to Landscape;
            // any other value throws.
            switch (_lastOrientation)
            {
                case SurfaceOrientation.Rotation180:
                case SurfaceOrientation.Rotation0:
                    Orientation = DeviceOrientation.Portrait;
                    break;
                case SurfaceOrientation.Rotation90:
                case SurfaceOrientation.Rotation270:
                    Orientation = DeviceOrientation.Landscape;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override void OnTrimMemory(TrimMemory level)
        {
            LogIt($"===== ON TRIM MEMORY {level} =====");
            base.OnTrimMemory(level);

            // Fire-and-forget: OnTrimMemory returns at once and the signalling continues
            // asynchronously.
            SignalOnTrimMemoryAsync(level).IgnoreResult();
        }

        private async Task SignalOnTrimMemoryAsync(TrimMemory level)
        {
            // Waiting for RootResolver initialization defers a trim callback that arrives during
            // startup until services can be resolved.
            await RootResolver.InitializedTask;

            var applicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            // Example: RunningLow while the app is in the background raises no full cleanup, but
            // the event is still registered below.
            if (applicationState.IsActive || level == TrimMemory.UiHidden)
            {
                FullMemoryCleanupRequired.Raise();
            }

            // Registration of the domain trim event is marshalled onto the main thread.
            await RootResolver.Instance.Resolve<IMainThreadDispatcher>()
                                 .ExecuteAsync(() =>
                                               {
                                                   RootResolver.Instance.Resolve<ITrimMemoryStatusService>().RegisterEvent(ToDomain(level));
                                               }, DispatcherPriority.Middle, PublicCancellationToken.None);
        }

        /// <summary>
        /// Maps each handled Android trim level one-to-one onto the domain enum; any other level
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private static MemoryTrimEventType ToDomain(TrimMemory level)
        {
            switch (level)
            {
                case TrimMemory.Background:
                    return MemoryTrimEventType.Background;
                case TrimMemory.Complete:
                    return MemoryTrimEventType.Complete;
                case TrimMemory.Moderate:
                    return MemoryTrimEventType.Moderate;
                case TrimMemory.RunningCritical:
                    return MemoryTrimEventType.RunningCritical;
                case TrimMemory.RunningLow:
                    return MemoryTrimEventType.RunningLow;
                case TrimMemory.RunningModerate:
                    return MemoryTrimEventType.RunningModerate;
                case TrimMemory.UiHidden:
                    return MemoryTrimEventType.UiHidden;
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        private void LogIt(string message)
        {
            if (_logger == null)
            {
                // Fallback used before InitializeBootstrapper creates the class logger, tagged
                // with the class name at Debug priority.
                Log.WriteLine(LogPriority.Debug, nameof(DroidApplication), message);
            }
            else
            {
                _logger.Info(message);
            }
        }

        private void InitializeBootstrapper()
        {
            LogIt("InitializeBootstrapper");
            // The container factory receives this application instance.
            _container = new DroidRootContainerFactory(this)
                .Create();

            var mvxSetup = new Setup(this.ApplicationContext.NotNull());

            LogIt("Resolve bootstrapper");
            // The bootstrapper is resolved with the MvvmCross setup passed as a construction
            // parameter.
            IRootBootstrapper rootBootstrapper = _container.Resolve<IRootBootstrapper>(Parameter.From<MvxSetup>(mvxSetup));
            LogIt("Initialize bootstrapper");
            rootBootstrapper.StartInitialization();

            // Created only after StartInitialization, so every earlier message went to the Android
            // log.
            _logger = LoggerFactory.GetClassLogger(nameof(DroidApplication));
        }
    }
}
