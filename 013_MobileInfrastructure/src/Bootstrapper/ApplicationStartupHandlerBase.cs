/*
 * Runs the app's startup sequence from a hint that may carry a deep link. It shows a full-screen
 * loader and pauses auto-connect, then ends in one of four places: the startup screen,
 * platform-specific navigation, plain entry into the app, or a back stack built from the link. The
 * sequence runs inside a singular async operation created in the constructor. Start therefore only
 * logs, marks the handler started and hands the hint to that operation, and Dispose releases it.
 * Subclasses supply the platform hooks and the initial app type.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.CId;
using Mobile.Domain.Tutorial;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser;
using Mobile.ViewModels.Connection.AutoConnect;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.Infrastructure.Bootstrapper
{
    public abstract partial class ApplicationStartupHandlerBase : IApplicationStartupHandler, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ApplicationStartupHandlerBase));

        /// <summary>
        /// Services wrapped in Lazy are resolved on first use inside StartAsync, not at
        /// construction.
        /// </summary>
        private readonly Lazy<IAutoConnectService> _autoConnectService;
        private readonly Lazy<IUniversalDeepLinkParser> _deepLinkParser;
        private readonly IFullScreenProgressService _fullScreenProgressService;
        private readonly Lazy<ILoginScreenService> _loginScreenService;
        private readonly INavigationService _navigationService;
        private readonly ISingularAsyncOperation _startupAsyncOperation;
        private readonly IStartupDeeplinkAccountHandler _startupDeeplinkAccountHandler;
        private readonly Lazy<ITopViewModelService> _topViewModelService;
        private readonly Lazy<ITutorialAvailabilityValueSource> _tutorialAvailabilityValueSource;
        private readonly Lazy<ISharedAttachmentUriParser> _sharedAttachmentUriParser;

        protected ApplicationStartupHandlerBase(
            IStartupDeeplinkAccountHandler startupDeeplinkAccountHandler,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFullScreenProgressService fullScreenProgressService,
            Lazy<IAutoConnectService> autoConnectService,
            Lazy<ILoginScreenService> loginScreenService,
            Lazy<IUniversalDeepLinkParser> deepLinkParser,
            INavigationService navigationService,
            Lazy<ITopViewModelService> topViewModelService,
            Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
            Lazy<ISharedAttachmentUriParser> sharedAttachmentUriParser)
        {
            _startupDeeplinkAccountHandler = startupDeeplinkAccountHandler;
            _fullScreenProgressService = fullScreenProgressService;
            _autoConnectService = autoConnectService;
            _loginScreenService = loginScreenService;
            _deepLinkParser = deepLinkParser;
            _navigationService = navigationService;
            _topViewModelService = topViewModelService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _sharedAttachmentUriParser = sharedAttachmentUriParser;
            // StartAsync is handed to the factory here, so startup always runs through this
            // operation rather than being called directly. The operation is owned by this class
            // and disposed in Dispose.
            _startupAsyncOperation = singularAsyncOperationFactory.Create(StartAsync);
        }

        public void Start(object hint)
        {
            _logger.Info($"Started with hint: {hint}");
            // IsStarted turns true as soon as Start is called, before the asynchronous work has
            // done anything, so it does not mean startup has finished.
            IsStarted = true;
            _startupAsyncOperation.Start(hint);
        }

        public bool IsStarted { get; private set; }

        /// <summary>
        /// Raised by NavigateAndRaiseEvent once a back stack from a parsed link has been applied;
        /// plain navigation into the app does not raise it.
        /// </summary>
        public event Action NavigatesEverywhereExceptLoginScreen;

        /// <summary>
        /// Decides where startup lands. Each early return still passes through the using scopes
        /// below.
        /// </summary>
        protected virtual async Task StartAsync(object hint, IPublicCancellationToken cancellationToken)
        {
            // Both scopes close on every exit path, including exceptions. That releases the loader
            // and the auto-connect pause after navigation has been decided.
            using (_fullScreenProgressService.DisplayLoader())
            using (_autoConnectService.Value.Pause())
            {
                // GetLink turns a null hint into an empty string, so the later comparison with
                // string.Empty also covers the no-hint case.
                var link = GetLink(hint);

                // When the startup screen is shown, the flow stops before Connect, so no
                // connection is started and no navigation happens.
                if (_loginScreenService.Value.TryShowStartupScreen())
                    return;

                // Connect is requested while the pause scope is still open.
                _autoConnectService.Value.Connect();

                // A platform that needs its own navigation gets it after Connect, and all link
                // handling below is skipped.
                if (IsPlatformSpecificNavigationNeeded())
                {
                    DoPlatformSpecificNavigation();
                    return;
                }

                // Without a link, or while a tutorial is in progress, the link is ignored and the
                // app is opened only if nothing is on screen yet.
                if (link == string.Empty || IsTutorialInProgress())
                {
                    NavigateToAppIfNeeded();
                    return;
                }

                // Only AccountNotFoundStartupException is caught; it sends the user into the app
                // without parsing the link. Any other exception propagates out of StartAsync.
                try
                {
                    await _startupDeeplinkAccountHandler.HandleAsync(link, cancellationToken);
                }
                catch (AccountNotFoundStartupException e)
                {
                    _logger.Info($"{nameof(StartAsync)} exception: {e}");
                    NavigateToApp();
                    return;
                }

                // A null configuration means neither parser recognised the link, so the app is
                // opened plainly.
                var configuration = await ParseAsync(link, cancellationToken);

                if (configuration == null)
                {
                    NavigateToApp();
                    return;
                }

                NavigateAndRaiseEvent(configuration);
            }
        }

        /// <summary>
        /// Tries the link as a universal deep link first. It falls back to the shared-attachment
        /// parser only when that returns null; the fallback is called without the cancellation
        /// token.
        /// </summary>
        private async Task<IBackStackConfiguration> ParseAsync(string link, IPublicCancellationToken cancellationToken)
        {
            var configuration = await _deepLinkParser.Value.ParseAsync(link, cancellationToken);

            if (configuration != null)
                return configuration;

            return await _sharedAttachmentUriParser.Value.ParseAsync(link);
        }

        /// <summary>
        /// Reached only when a subclass makes IsPlatformSpecificNavigationNeeded return true; the
        /// base version does nothing.
        /// </summary>
        protected virtual void DoPlatformSpecificNavigation()
        {
        }

        /// <summary>
        /// Returns false by default, so the base class always continues to the link logic.
        /// </summary>
        protected virtual bool IsPlatformSpecificNavigationNeeded()
        {
            return false;
        }

        private bool IsTutorialInProgress()
        {
            return _tutorialAvailabilityValueSource.Value.Value;
        }

        /// <summary>
        /// Avoids replacing a screen that is already showing: navigation happens only when the top
        /// view model service has no instance.
        /// </summary>
        private void NavigateToAppIfNeeded()
        {
            if (_topViewModelService.Value.ViewModelInstance == null)
                NavigateToApp();
        }

        /// <summary>
        /// For example, a null hint gives an empty string, and a non-null hint gives its ToString
        /// value.
        /// </summary>
        private static string GetLink(object hint)
        {
            var link = hint?.ToString();
            return link ?? string.Empty;
        }

        /// <summary>
        /// Sets the back stack before raising the event, so handlers run after the navigation state
        /// has changed.
        /// </summary>
        protected void NavigateAndRaiseEvent(IBackStackConfiguration configuration)
        {
            _navigationService.SetBackStack(configuration);
            NavigatesEverywhereExceptLoginScreen.Raise();
        }

        public void Dispose()
        {
            _startupAsyncOperation.Dispose();
        }

        /// <summary>
        /// Each platform subclass names the type it starts the app with.
        /// </summary>
        protected abstract Type GetInitialAppType();
    }
}
