/*
 * Sends startup-type analytics events after root initialization finishes. If the alive state is
 * already active, it reports a cold start. Otherwise it reports a silent start and waits for the
 * state's Activated event to report a hot start once.
 */
using System;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup
{
    public class StartupTypeReporter
    {
        private readonly IAliveApplicationState _aliveApplicationState;
        /// <summary>
        /// Lazy, so the analytic service is only created when the first event is tracked, which
        /// happens after root initialization.
        /// </summary>
        private readonly Lazy<IScreenAnalyticService> _analyticServiceLazy;
        private readonly IRootBootstrapper _rootBootstrapper;

        public StartupTypeReporter(IRootBootstrapper rootBootstrapper,
            IAliveApplicationState aliveApplicationState,
            Lazy<IScreenAnalyticService> analyticServiceLazy)
        {
            _rootBootstrapper = rootBootstrapper;
            _aliveApplicationState = aliveApplicationState;
            _analyticServiceLazy = analyticServiceLazy;
            // Started as async void from the constructor, so construction returns at once and the
            // report happens later.
            ReportStartupTypeAsync();
        }

        private void TrackAnalytic(string eventName)
        {
            _analyticServiceLazy.Value.TrackEvent(eventName, "Startup", null);
        }
        

        private async void ReportStartupTypeAsync()
        {
            await _rootBootstrapper.Initialization;
            if (_aliveApplicationState.IsActive)
            {
                TrackAnalytic("Cold start");
                return;
            }

            TrackAnalytic("Silent start");
            _aliveApplicationState.Activated += AliveApplicationStateOnActivated;
        }

        private void AliveApplicationStateOnActivated()
        {
            // Unsubscribes before tracking, so any later activation cannot report a second hot
            // start.
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;
            TrackAnalytic("Hot start");
        }
    }
}
