/*
 * Keeps a network callback registered with Android's connectivity manager only while the app is in
 * the foreground. On activation it waits for the container to finish initializing and resolves the
 * callback registrator. If that is a NetworkCallbackWrapper, it keeps the wrapper and registers
 * it, with timing measured by the startup performance service. On deactivation it unregisters the
 * kept wrapper and clears it. Dispose only detaches both event handlers.
 */
using Android.Net;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.Network;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Services;
using AndroidApp = Android.App;

namespace Mobile.Droid.miriNex.Services.Network
{
    public class RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor : IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor));

        private readonly IForegroundUIThreadApplicationState _foregroundApplicationState;

        /// <summary>
        /// Set only after registration starts and cleared on deactivation; null means there is
        /// nothing to unregister.
        /// </summary>
        private NetworkCallbackWrapper _networkCallbackWrapper;

        public RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor(IForegroundUIThreadApplicationState foregroundApplicationState)
        {
            _foregroundApplicationState = foregroundApplicationState;

            _foregroundApplicationState.Deactivated += UnregisterNetworkCallbackIfNeeded;
            _foregroundApplicationState.Activated += RegisterNetworkCallbackIfNeeded;
        }

        /// <summary>
        /// Used as an event handler. The await lets activation return before the container is
        /// ready, so registration finishes later.
        /// </summary>
        private async void RegisterNetworkCallbackIfNeeded()
        {
            _logger.Info(nameof(RegisterNetworkCallbackIfNeeded));
            await Resolver.Instance.InitializedTask;
            // Any other registrator type leaves nothing registered for this activation.
            if (!(Resolver.Instance.Resolve<INetworkCallbackRegistrator>() is NetworkCallbackWrapper networkCallbackWrapper))
            {
                return;
            }

            _networkCallbackWrapper = networkCallbackWrapper;
            _logger.Info($"{nameof(RegisterNetworkCallbackIfNeeded)}Registering");
            var connectivityManager = (ConnectivityManager)ApplicationContext.Instance.GetSystemService(AndroidApp::Application.ConnectivityService).NotNull();
            Core.Framework.Extension.Application.Instrumentation.Performance.StartupPerformanceService.Instance.Measure(
                networkCallbackWrapper.Register,
                connectivityManager,
                kind: PerformanceEventKind.Delegate);
            
            _logger.Info($"{nameof(RegisterNetworkCallbackIfNeeded)}Registered");
        }

        private void UnregisterNetworkCallbackIfNeeded()
        {
            if (_networkCallbackWrapper == null)
            {
                return;
            }
            
            // Unlike registration, a missing connectivity manager is only logged here, and the
            // wrapper is still dropped below.
            if (ApplicationContext.Instance.GetSystemService(AndroidApp::Application.ConnectivityService) is ConnectivityManager connectivityManager)
            {
                _networkCallbackWrapper.Unregister(connectivityManager);
            }
            else
            {
                _logger.Warn("Could not unregister ConnectivityManager. Value is null.");
            }

            _networkCallbackWrapper = null;
        }

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= UnregisterNetworkCallbackIfNeeded;
            _foregroundApplicationState.Activated -= RegisterNetworkCallbackIfNeeded;
        }
    }
}
