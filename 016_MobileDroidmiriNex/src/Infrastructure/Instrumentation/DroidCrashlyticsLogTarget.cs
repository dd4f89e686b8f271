/*
 * Forwards every rendered log message to Crashlytics as a log line attached to crash reports.
 */
using System;
using Common.Infrastructure.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Firebase.Crashlytics;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidCrashlyticsLogTarget : ILogEventsTarget
    {
        /// <summary>
        /// The Crashlytics instance is fetched on the first log event, not at construction.
        /// </summary>
        private readonly Lazy<FirebaseCrashlytics> _crashlyticsLazy = new Lazy<FirebaseCrashlytics>(() => FirebaseCrashlytics.Instance);
        private readonly bool _areTestToolsEnabled;

        public DroidCrashlyticsLogTarget(bool areTestToolsEnabled)
        {
            _areTestToolsEnabled = areTestToolsEnabled;
        }

        private FirebaseCrashlytics Crashlytics => _crashlyticsLazy.Value;

        public void OnLogEvent(RenderedLogEvent newLogEvent)
        {
            try
            {
                Crashlytics.Log(newLogEvent.FormattedMessage);
            }
            catch (Exception exception)
            {
                // Logging failures are swallowed unless test tools are enabled. In that case they
                // are wrapped and rethrown to the caller of OnLogEvent.
                if (_areTestToolsEnabled)
                {
                    throw new FailOnlyIfTestToolsEnabledException(exception);
                }
            }
        }
    }
}
