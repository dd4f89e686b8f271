/*
 * Forwards screen views and custom events to the Google Analytics wrapper, with lazy one-time
 * startup. The first call to TrackScreen or TrackEvent starts AppsFlyer if needed and tracks a
 * Start/Startup event. Screen tracking skips null or empty names and a repeat of the immediately
 * preceding screen. The remembered screen is cleared when the app leaves the foreground.
 * ScreenAnalyticStaticService resolves the registered single instance from the container, for
 * callers without injection.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Analytic;

namespace Mobile.Infrastructure.Analytic
{
    [Export(InstanceKind.Single, typeof(IScreenAnalyticService))]
    public class ScreenAnalyticService : IScreenAnalyticService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ScreenAnalyticService");

        private readonly IAppsFlyerService _appsFlyerService;

        private readonly IForegroundApplicationState _foregroundApplicationState;

        private readonly IGoogleAnalyticService _googleAnalyticService;

        private string _previousScreenName;

        /// <summary>
        /// The flag is set before the startup work because Initialize calls TrackEvent, which calls
        /// Initialize again. Setting it first makes that inner call return instead of recursing.
        /// </summary>
        private bool _isInitialized;

        public ScreenAnalyticService(IGoogleAnalyticService googleAnalyticService, IAppsFlyerService appsFlyerService,
            IForegroundApplicationState foregroundApplicationState)
        {
            _googleAnalyticService = googleAnalyticService;
            _appsFlyerService = appsFlyerService;
            _foregroundApplicationState = foregroundApplicationState;
            _foregroundApplicationState.Deactivated += ForegroundApplicationStateOnDeactivated;
        }

        public void TrackScreen(string screenName)
        {
            // Initialization runs before the empty-name check, so even an ignored call starts
            // analytics.
            Initialize();

            if (screenName.IsNullOrEmpty())
            {
                _logger.Warn("Possibly unintentional track of empty screen name");
                return;
            }

            // Only the previous name is compared. The sequence A, A, B tracks A and B, while A, B,
            // A tracks all three.
            if (_previousScreenName == screenName)
            {
                _logger.Warn($"Duplicate {screenName} track ignored");
                return;
            }

            _logger.Info($"Tracking screen {screenName}");
            _googleAnalyticService.TrackScreen(screenName);
            _previousScreenName = screenName;
        }

        public void TrackEvent(string eventName, string eventCategory, string eventLabel = null)
        {
            Initialize();

            _logger.Info($"Tracking event {eventName}");
            _googleAnalyticService.TrackEvent(eventName, eventCategory, eventLabel);
        }

        private void ForegroundApplicationStateOnDeactivated()
        {
            // Clearing the name means the screen shown when returning from the background is
            // tracked again.
            _previousScreenName = null;
        }

        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            _appsFlyerService.InitializeIfNeeded();

            TrackEvent("Start", "Startup", "Start");
        }

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= ForegroundApplicationStateOnDeactivated;
        }
    }

    public static class ScreenAnalyticStaticService
    {
        public static void TrackScreen(string screenName)
        {
            // Each call resolves the service anew. Because the export is a single instance, the
            // duplicate-screen state is shared across these calls.
            Resolver.Instance.Resolve<IScreenAnalyticService>()
                .TrackScreen(screenName);
        }

        public static void TrackEvent(string eventAction, string eventCategory, string eventLabel)
        {
            Resolver.Instance.Resolve<IScreenAnalyticService>()
                .TrackEvent(eventAction, eventCategory, eventLabel);
        }
    }
}
