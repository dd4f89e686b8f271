/*
 * Creates scheduler services that all share the foreground state, main activity state and UI
 * thread dispatcher given to this factory.
 */
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;

namespace Mobile.Droid.Infrastructure.Services
{
    public class ForegroundStateSchedulerUIThreadServiceFactory : IForegroundStateSchedulerUIThreadServiceFactory
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly IMainActivityUIThreadApplicationState _mainActivityUIStartedApplicationState;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ForegroundStateSchedulerUIThreadServiceFactory(
            IForegroundUIThreadApplicationState foregroundUIThreadApplicationState,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainActivityUIThreadApplicationState mainActivityUIStartedApplicationState
        )
        {
            _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainActivityUIStartedApplicationState = mainActivityUIStartedApplicationState;
        }

        /// <summary>
        /// Each call returns a new instance with its own empty queue and draining flag. The new
        /// service subscribes to both states' Activated events in its constructor, so the caller of
        /// Create must dispose it to unsubscribe.
        /// </summary>
        public IForegroundStateSchedulerUIThreadService Create()
        {
            return new ForegroundStateSchedulerUIThreadService(_foregroundUIThreadApplicationState, _uiThreadDispatcher, _mainActivityUIStartedApplicationState);
        }
    }
}
