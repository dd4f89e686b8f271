/*
 * Base crash handler that collects unhandled exceptions from the app domain (through the unhandled
 * exception service) and from unobserved tasks, then reports each one. Initialize must be called
 * to subscribe and, when a secret key is configured, to start App Center crash reporting. Every
 * handled exception gets a new GUID, which is set as the App Center user id and appended to the
 * logged error message, so the two reports can be matched. After logging, the handler blocks for
 * up to five seconds waiting for the cBraltar send to complete, then calls a hook. Subclasses can
 * add platform logging, extra reporters and their own ignore rule.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Extensions;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Mobile.Infrastructure.Exceptions;

namespace Mobile.Infrastructure.Instrumentation
{
    public abstract class MobileExceptionHandler : IMobileExceptionHandler, IDisposable
    {
        /// <summary>
        /// Key under which the build's revision number is attached to errors tracked in App Center
        /// Crashes.
        /// </summary>
        protected const string RevisionNumberParameterKey = "Revision Number";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileExceptionHandler));
        /// <summary>
        /// Upper bound on how long reporting blocks the current thread while it waits for the
        /// cBraltar send-complete signal.
        /// </summary>
        private static readonly TimeSpan _cbraltarSendCompleteTimeout = 5.Seconds();

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentDomainUnhandledExceptionService _currentDomainUnhandledExceptionService;

        public MobileExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService,
            IBuildConfiguration buildConfiguration)
        {
            _currentDomainUnhandledExceptionService = currentDomainUnhandledExceptionService;
            _buildConfiguration = buildConfiguration;
        }

        public virtual void Initialize()
        {
            _currentDomainUnhandledExceptionService.UnhandledException += OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += OnTaskUnhandledException;
            // App Center startup is timed as part of the startup performance measurements.
            StartupPerformanceService.Instance.Measure(InitializeAppCenter);
        }

        private void InitializeAppCenter()
        {
            var secretKey = _buildConfiguration.AppCenterSecretKey;
            if (secretKey.IsNullOrEmpty())
            {
                _logger.Warn($"{nameof(AppCenter)} crashes is not initialized because there is no value in {nameof(IBuildConfiguration.AppCenterSecretKey)} dress parameter");
                return;
            }

            // Test-tool builds turn on verbose App Center logging before start.
            if (_buildConfiguration.ShowTestTools)
            {
                AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;
            }
            
            // Only the Crashes module is started.
            AppCenter.Start(secretKey, typeof(Crashes));
        }

        private void OnCurrentDomainUnhandledException(Exception exception)
        {
            Handle(exception);
        }

        private void OnTaskUnhandledException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            var aggregateException = args.Exception;
            // GetBaseException unwraps the aggregate to its innermost exception, and that
            // exception is what the ignore check and the reporters receive. The full aggregate is
            // only written to the info log.
            var exception = aggregateException.GetBaseException();

            // An ignorable exception is marked observed and only warned about. Any other exception
            // is reported and is not marked observed.
            if (IsExceptionIgnorable(exception))
            {
                _logger.Warn(exception, "Observed unhandled exception in task");
                args.SetObserved();
                return;
            }

            _logger.Info($"{nameof(aggregateException)}:{Environment.NewLine}" + aggregateException);
            Handle(exception, "Unhandled exception in task");
        }

        protected virtual bool IsExceptionIgnorable(Exception exception)
        {
            return IgnorableExceptionDetector.IsExceptionIgnorable(exception);
        }

        protected void Handle(Exception exception)
        {
            Handle(exception, "Unhandled exception");
        }

        private void Handle(Exception exception, string description)
        {
            ExtraLogIfExceptionIsPlatformSpecific(exception);

            // A new id per occurrence. For example, the task path logs "Unhandled exception in
            // task <id>", and App Center receives the same id as its user id.
            var exceptionId = Guid.NewGuid().ToString();
            ReportExceptionToOtherCrashSystems(exceptionId, exception);
            
            var message = description + " " + exceptionId;

            ReportToCBraltar(exception, message);
            OnHandleFinished();
        }

        private static void ReportToCBraltar(Exception exception, string description)
        {
            // The app domain path passes null when the thrown object was not an Exception, so the
            // message is logged on its own.
            if (exception == null)
            {
                _logger.Error(description);
            }
            else
            {
                _logger.Error(exception, description);
            }

            // Waits on the shared send-complete event. A false result means the five-second
            // timeout elapsed first.
            var waitResult = CBraltarSendCompleteProvider.SendCompletedEvent.WaitOne(_cbraltarSendCompleteTimeout);
            _logger.Info(waitResult ? "Sending to cBraltar completed" : "cBraltar sending timed out");
        }

        protected virtual void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
        {
        }

        /// <summary>
        /// Called last, after logging and the wait have finished.
        /// </summary>
        protected virtual void OnHandleFinished()
        {
        }

        protected virtual void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
            // Reports to App Center only when a secret key is set, the same condition
            // InitializeAppCenter uses to start it.
            if (_buildConfiguration.AppCenterSecretKey.HasChars())
            {
                AppCenter.SetUserId(exceptionId);

                var properties = new Dictionary<string, string>
                {
                    {RevisionNumberParameterKey, _buildConfiguration.RevisionNumber}
                };

                Crashes.TrackError(exception, properties);
            }
        }

        /// <summary>
        /// Detaches both handlers. App Center itself stays started.
        /// </summary>
        public void Dispose()
        {
            _currentDomainUnhandledExceptionService.UnhandledException -= OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException -= OnTaskUnhandledException;
        }
    }
}
