/*
 * Registers the Android implementations of the app's services with the dependency container.
 * RegisterServices runs three passes in a fixed order. The first pass hands the container objects
 * that already exist. The second maps implementations to service types with
 * RegisterSingleInstance. The third adds types registered per dependency. A few service types get
 * a different implementation depending on the device's Android API level, which is read once while
 * the registrations are built.
 */
using Android.OS;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.Analytic;
using Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer;
using Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Segment.Api;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Infrastructure.FacebookServices;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Infrastructure.Network;
using Mobile.Droid.miriNex.Infrastructure.Notifications;
using Mobile.Droid.miriNex.Infrastructure.Ping;
using Mobile.Droid.miriNex.Infrastructure.Pushes;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook;
using Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Navigation.Initial;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.Browser;
using Mobile.Droid.miriNex.Services.FileProvider;
using Mobile.Droid.miriNex.Services.Network;
using Mobile.Droid.miriNex.Services.Vibration;
using Mobile.Droid.miriNex.ValueSources;
using Mobile.Droid.miriNex.ViewModel.Navigation;
using Mobile.Droid.miriNex.ViewModel.Settings.Alerts;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Services;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Mobile.Droid.miriNex.Behaviors;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.Infrastructure.Dialogs;
using Mobile.Droid.Infrastructure.Instrumentation;
using Mobile.Droid.Infrastructure.Network;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Droid.Infrastructure.Themes;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.ViewModels.Commands;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Logging;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.Photo;
using Mobile.Infrastructure.Themes;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.MvcAbstractions;
using Mobile.ViewModels.Navigation.Builder;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Dialogs.Custom;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.TestTools.GC;
using Mobile.ViewModels.Vibration;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.ShapeRenderers;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Services.Files;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Common.Infrastructure.Configuration;
using Common.Infrastructure.Analytic.Segment.Api;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Container module for this Android assembly; its only public entry point is RegisterServices,
    /// which fills the supplied builder and returns nothing.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        #region Methods

        /// <summary>
        /// Calls the three registration helpers in turn on the same builder. Each helper only adds
        /// registrations and keeps no state, so the builder is the only thing they share.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            RegisterExistingInstances(builder);
            RegisterSingleInstance(builder);
            RegisterInstancePerDependency(builder);
        }

        /// <summary>
        /// Registers objects that are built outside the container. The first four come from static
        /// Instance properties and the fifth is resolved from RootResolver. The container receives
        /// these exact objects instead of constructing its own, so code that uses the static
        /// Instance members and code that receives the service through injection work with the same
        /// object.
        /// </summary>
        private static void RegisterExistingInstances(IContainerBuilder builder)
        {
            builder.RegisterInstance(BackgroundWorker.Instance).As<IBackgroundWorker>();
            builder.RegisterInstance(ActivityResultsService.Instance).As<IActivityResultsService>();
            builder.RegisterInstance(TimeFromStartService.Instance).As<ITimeFromStartProvider>();
            builder.RegisterInstance(DroidChartDimensions.Instance).As<IChartDimensions>();

            // Resolved from RootResolver.Instance at registration time, so RootResolver must
            // already be able to supply IDeviceOrientationProvider when RegisterServices runs. The
            // null-forgiving operator only silences the compiler warning, and whatever Resolve
            // returns is registered as is.
            var deviceOrientationProvider = RootResolver.Instance.Resolve<IDeviceOrientationProvider>()!;
            builder.RegisterInstance(deviceOrientationProvider).As<IDeviceOrientationProvider>();
        }

        /// <summary>
        /// Maps each implementation to the service type it is resolved under, using
        /// RegisterSingleInstance. In most calls the first type argument is the implementation and
        /// the second is the service type. A third argument adds one more service type to the same
        /// registration.
        /// </summary>
        private static void RegisterSingleInstance(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<DroidMainApplicationInitializer, IMainApplicationInitializer>();
            // AsSelf registrations are keyed by the concrete class itself, so consumers must ask
            // for StartupTypeReporter, and not an interface, to receive it.
            builder.RegisterSingleInstanceAsSelf<StartupTypeReporter>();
            // Qualified from the Infrastructure namespace because the Warmup namespace is not
            // imported in the using list.
            builder.RegisterSingleInstanceAsSelf<Infrastructure.Warmup.WarmUpServiceManager>();
            builder.RegisterSingleInstance<PlatformNotificationService, IPlatformNotificationService>();
            builder.RegisterSingleInstance<ToastService, IToastService>();
            builder.RegisterSingleInstance<DroidFirebaseDynamicLinksReceiver, IFirebaseDynamicLinksReceiver>();
            builder.RegisterSingleInstance<DroidBrowserService, IBrowserService>();
            builder.RegisterSingleInstance<FirebaseAnalyticsService, IFirebaseAnalyticsService>();
            builder.RegisterSingleInstance<DroidGoogleAnalyticService, IGoogleAnalyticService>();
            builder.RegisterSingleInstance<DroidAppsFlyerService, IAppsFlyerService>();
            builder.RegisterSingleInstance<DroidAppsFlyerIdProvider, IAppsFlyerIdProvider>();
            builder.RegisterSingleInstance<DroidMainApplicationIdleStateInitializer, IMainApplicationIdleStateInitializer>();
            // One registration exposes DroidAppsFlyerConversionListener under two interfaces. The
            // first is the listener interface from the AppsFlyer binding. The second is the
            // conversion-listener interface from Segment's AppsFlyer integration. Either interface
            // therefore resolves to this one registration.
            builder.RegisterSingleInstance<DroidAppsFlyerConversionListener, Com.Appsflyer.IAppsFlyerConversionListener, Com.Segment.Analytics.Android.Integrations.Appsflyer.AppsflyerIntegration.IConversionListenerDisplay>();
            builder.RegisterSingleInstance<Dimensions, IDimensions>();
            builder.RegisterSingleInstance<MinBarWidthProvider, IMinBarWidthProvider>();
            builder.RegisterSingleInstance<ThemeIndependentColorsProvider, IThemeIndependentColorsProvider>();
            builder.RegisterSingleInstance<DroidLanguageSwitchHandler, ILanguageSwitchHandler>();
            builder.RegisterSingleInstance<KillApplicationService, IKillApplicationService>();
            builder.RegisterSingleInstance<DroidPlatformStoreService, IPlatformStoreService>();
            builder.RegisterSingleInstance<DroidChannelProvider, IChannelProvider>();
            builder.RegisterSingleInstance<DialogService, IDialogService>();
            builder.RegisterSingleInstance<DialogFragmentService, IDialogFragmentService>();
            builder.RegisterSingleInstance<ApplicationThreeComponentVersionService, IApplicationThreeComponentVersionService>();
            builder.RegisterSingleInstance<FacebookTokenProvider, IFacebookTokenProvider>();
            builder.RegisterSingleInstance<GooglePlayServicesAvailabilityService, IGooglePlayServicesAvailabilityService>();
            builder.RegisterSingleInstance<PushTokenSource, IPushTokenSource>();
            builder.RegisterSingleInstance<DroidVibrationService, IVibrationService>();
            builder.RegisterSingleInstance<NavigationCommandFactory, INavigationCommandFactory>();
            builder.RegisterSingleInstance<DroidMenuItemSeparatorInsertionStrategy, IMenuItemSeparatorInsertionStrategy>();
            builder.RegisterSingleInstance<DroidCollectGarbageTestToolService, ICollectGarbageTestToolService>();
            builder.RegisterSingleInstance<GoogleTokenReceiverFactory, IGoogleTokenReceiverFactory>();
            builder.RegisterSingleInstance<GoogleTokenProvider, IGoogleTokenProvider>();
            builder.RegisterSingleInstance<NotificationsDefaultChannelProvider, INotificationsDefaultChannelProvider>();
            builder.RegisterSingleInstance<DeviceNotificationsSettingsProvider, IDeviceNotificationsSettingsProvider>();
            builder.RegisterSingleInstance<DetectOSLanguageService, IDetectOSLanguageService>();
            builder.RegisterSingleInstance<SingleTapGestureRecognizerFactory, ISingleTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<LongTapGestureRecognizerFactory, ILongTapGestureRecognizerFactory>();
            builder.RegisterSingleInstance<SinglePointerScrollGestureRecognizerFactory, ISinglePointerScrollGestureRecognizerFactory>();
            // Chained AsSelf adds the concrete type as a second key. Consumers can ask for either
            // IKeyboardUIThreadEventsSource or DroidKeyboardUIThreadEventsSource and get this
            // registration.
            builder.RegisterSingleInstance<DroidKeyboardUIThreadEventsSource, IKeyboardUIThreadEventsSource>().AsSelf();
            builder.RegisterSingleInstance<KeyboardBasedHideBalanceLineValueSource, IKeyboardBasedHideBalanceLineValueSource>();

            builder.RegisterSingleInstance<PushTokenLibrary, IPushTokenLibrary>();
            builder.RegisterSingleInstance<FinishActivityService, IFinishActivityService>();
            builder.RegisterSingleInstance<ApplicationVersionProvider, IApplicationVersionProvider>();
            builder.RegisterSingleInstance<DataContextBundleService, IDataContextBundleService>();
            builder.RegisterSingleInstance<TouchGestureRecognizerFactory, ITouchGestureRecognizerFactory>();
            builder.RegisterSingleInstance<ActiveDotRenderer, IActiveDotRenderer>();
            builder.RegisterSingleInstance<FacebookAppEventsLogger, IFacebookAppEventsLogger>();
            builder.RegisterSingleInstance<HideKeyboardUIThreadService, IHideKeyboardUIThreadService>();
            builder.RegisterSingleInstance<DroidDummySSIDInfoLogger, ISSIDInfoLogger>();
            builder.RegisterSingleInstance<Choreographer, IChoreographer>();
            builder.RegisterSingleInstance<CustomDialogViewFactory, ICustomDialogViewFactory>();
            builder.RegisterSingleInstance<DialogManager, IDialogManager>();
            builder.RegisterSingleInstance<LongOperationLogger, ILongOperationLogger>();
            builder.RegisterSingleInstance<DroidDialogService, ICustomDialogService>();
            builder.RegisterSingleInstance<DroidSegmentApiWrapper, ISegmentApiWrapper>();
            builder.RegisterSingleInstanceAsSelf<AndroidLeakDetector>();
            builder.RegisterSingleInstanceAsSelf<UIThreadPolicyInitializer>();
            builder.RegisterSingleInstance<ProfileRejectedDialogService, IProfileRejectedDialogService>();

            builder.RegisterSingleInstance<DroidSharedAttachmentUriParser, ISharedAttachmentUriParser>();
            builder.RegisterSingleInstance<FileProviderWrapper, IFileProviderWrapper>();
            builder.RegisterSingleInstance<DroidHttpClientFactory, IHttpClientFactory>();
            builder.RegisterSingleInstance<StartupNavigationSynchronizationService, IStartupNavigationSynchronizationService>();
            builder.RegisterSingleInstance<DroidThemeProvider, IThemeProvider>();
            builder.RegisterSingleInstance<DeviceMetricsProvider, IDeviceMetricsProvider>();

            builder.RegisterSingleInstance<DroidCompressImageService, ICompressImageService>();
            builder.RegisterSingleInstance<MediaPluginWrapper, IPhotoPluginWrapper>();

            builder.RegisterSingleInstance<DroidConnectivityTroubleshootingStateProvider, ITroubleshootingServiceStateProvider>();

            // Chooses chat attachment storage by API level, comparing the SDK values as integers;
            // Q is API 29. On API 28 and below, attachments use ChatAttachmentStorage, a location
            // provider and a preview service keyed by file path. On API 29 and above, they use
            // MediaStore downloads storage and a preview service keyed by URI.
            // IChatAttachmentStorage and IAttachmentPreviewService exist in both branches, but the
            // location provider and the MediaStore collection service exist in only one, so only
            // code that runs under the matching branch may request them.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.Q)
            {
                builder.RegisterSingleInstance<ChatAttachmentStorage, IChatAttachmentStorage>();
                builder.RegisterSingleInstance<DroidChatAttachmentStorageLocationProvider, IChatAttachmentStorageLocationProvider>();
                builder.RegisterSingleInstance<DroidAttachmentByFilePathPreviewService, IAttachmentPreviewService>();
            }
            else
            {
                // Registered only on API 29 and above, next to the MediaStore-backed storage that
                // is chosen in the same branch.
                builder.RegisterSingleInstance<MediaStoreDownloadsCollectionService, IMediaStoreDownloadsCollectionService>();
                builder.RegisterSingleInstance<MediaStoreDroidChatAttachmentStorage, IChatAttachmentStorage>();
                builder.RegisterSingleInstance<DroidAttachmentByUriPreviewService, IAttachmentPreviewService>();
            }

            // Chooses the connectivity change source by API level; M is API 23. Below API 23,
            // ConnectivityInvalidatedEventSource is paired with EmptyNetworkCallbackRegistrator.
            // From API 23 on, the event source is fed by a network callback. In both branches,
            // IConnectivityInvalidatedEventSource and INetworkCallbackRegistrator can be resolved.
            if ((int)Build.VERSION.SdkInt < (int)BuildVersionCodes.M)
            {
                builder.RegisterSingleInstance<ConnectivityInvalidatedEventSource, IConnectivityInvalidatedEventSource>();
                builder.RegisterSingleInstance<EmptyNetworkCallbackRegistrator, INetworkCallbackRegistrator>();
            }
            else
            {
                builder.RegisterSingleInstance<DroidConnectivityInvalidatedEventSourceFromNetworkCallback, IConnectivityInvalidatedEventSource>();
                // One NetworkCallbackWrapper registration serves as both INetworkCallback and
                // INetworkCallbackRegistrator. INetworkCallback is registered only in this branch,
                // so on devices below API 23 there is no registration for it.
                builder.RegisterSingleInstance<NetworkCallbackWrapper, INetworkCallback, INetworkCallbackRegistrator>();
            }

            // DroidConnectivityInfoLogger is exposed under two interfaces in one registration: one
            // for reading connectivity information and one for logging it. It is registered
            // regardless of API level, after the version-dependent connectivity choices above.
            builder.RegisterSingleInstance<DroidConnectivityInfoLogger, IDroidConnectivityInfoProvider, IDroidConnectivityInfoLogger>();
            builder.RegisterSingleInstance<AndroidPingApiWrapper, IPingApiWrapper>();
        }

        /// <summary>
        /// Registers types with RegisterInstancePerDependency instead of RegisterSingleInstance. By
        /// that registration kind, each dependent receives its own object rather than sharing one,
        /// which suits the scroll controller, listeners and behaviours listed here.
        /// </summary>
        private static void RegisterInstancePerDependency(IContainerBuilder builder)
        {
            builder.RegisterInstancePerDependencyAsSelf<ScrollController>();
            builder.RegisterInstancePerDependencyAsSelf<ScrollListener>();
            builder.RegisterInstancePerDependencyAsSelf<ResetPositionOnItemsChangedBehavior>();
            builder.RegisterInstancePerDependencyAsSelf<WaitForTutorialIfNeededService>();
            builder.RegisterInstancePerDependencyAsSelf<ScrollIfNeededService>();
            // Written with its namespace path because Views.Apps.CopyApp.StrategyProviders.List is
            // not in the using list; like the other AsSelf entries, it is resolved only by its
            // concrete type.
            builder.RegisterInstancePerDependencyAsSelf<Views.Apps.CopyApp.StrategyProviders.List.FixNoItemsTextViewOnKeyboardShownBehaviour>();

            // The only per-dependency registration in this method that is keyed by an interface.
            // Consumers ask for ISharedFileAdapter and get a DroidSharedFileAdapter.
            builder.RegisterInstancePerDependency<DroidSharedFileAdapter, ISharedFileAdapter>();
        }

        #endregion
    }
}
