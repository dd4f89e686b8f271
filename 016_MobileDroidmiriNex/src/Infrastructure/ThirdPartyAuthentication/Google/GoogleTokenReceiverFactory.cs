/*
 * Builds a new GoogleTokenReceiver on each Create call from the results service, UI-thread main
 * activity provider and UI dispatcher it was given. Because the receiver's constructor queues the
 * sign-in at once, each Create starts a separate Google sign-in.
 */
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using IUIThreadMvxMainActivityProvider = Mobile.Droid.miriNex.MvxConfiguration.IUIThreadMainActivityProvider;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenReceiverFactory : IGoogleTokenReceiverFactory
    {
        private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMvxMainActivityProvider _uiThreadMainActivityProvider;

        public GoogleTokenReceiverFactory(IActivityResultsService activityResultsService,
            IUIThreadMvxMainActivityProvider uiThreadMainActivityProvider,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// Each call returns a distinct receiver whose Task completes on its own.
        /// </summary>
        public IGoogleTokenReceiver Create()
        {
            return new GoogleTokenReceiver(_activityResultsService, _uiThreadMainActivityProvider, _uiThreadDispatcher);
        }
    }
}
