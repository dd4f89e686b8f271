/*
 * Extends the shared mobile exception handler for Android. It routes Android unhandled-exception
 * events into Handle, turns on Crashlytics collection, and adds Crashlytics reporting plus
 * Java-specific logging and ignore rules. After handling, it shows a blocking error dialog whose
 * only button kills the application. None of this takes effect until Initialize is called.
 */
using System;
using Android.Runtime;
using Android.Util;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Firebase.Crashlytics;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Services;
using Mobile.Infrastructure.Instrumentation;
using Mobile.LocalizedStrings;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidExceptionHandler : MobileExceptionHandler
    {
        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => LoggerFactory.GetClassLogger("DroidExceptionHandler"));
        /// <summary>
        /// Resolved from the container on first use rather than at type initialization.
        /// </summary>
        private static readonly Lazy<IUIThreadMainActivityProvider> _activityProvider = new Lazy<IUIThreadMainActivityProvider>(() => Resolver.Instance.Resolve<IUIThreadMainActivityProvider>());

        public DroidExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService)
                : base(currentDomainUnhandledExceptionService, MobileBuildConfiguration.Instance)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironmentOnUnhandledExceptionRaiser;
            // Crashlytics collection is enabled inside a startup performance measurement, after
            // the Android event is hooked.
            StartupPerformanceService.Instance.Measure(InitializeCrashlytics);
        }

        private static void InitializeCrashlytics()
        {
            FirebaseCrashlytics.Instance.SetCrashlyticsCollectionEnabled(true);
        }

        protected override void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
            base.ReportExceptionToOtherCrashSystems(exceptionId, exception);

            var crashlytics = FirebaseCrashlytics.Instance;

            // Set before RecordException so the revision number travels with this report.
            crashlytics.SetCustomKey("Revision Number", MobileBuildConfiguration.Instance.RevisionNumber);

            // The managed exception is wrapped into a Java Throwable, the type Crashlytics
            // records.
            crashlytics.RecordException(Java.Lang.Throwable.FromException(exception));

            WaitUntilReportWillBeSent();
        }

        protected override bool IsExceptionIgnorable(Exception exception)
        {
            // An exception is ignored if either the shared rules or the Android WebView rule match
            // it.
            return (base.IsExceptionIgnorable(exception) || DroidIgnorableExceptionDetector.IsExceptionIgnorable(exception));
        }


        private static void WaitUntilReportWillBeSent()
        {
            // Blocks the calling thread for 1000 ms, one second, before control returns to the
            // base handler.
            Java.Lang.Thread.Sleep(1000);
        }

        private void AndroidEnvironmentOnUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs raiseThrowableEventArgs)
        {
            // The Android event's exception is passed on unchanged, and the event args are not
            // marked handled here.
            Handle(raiseThrowableEventArgs.Exception);
        }

        protected override void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
        {
            base.ExtraLogIfExceptionIsPlatformSpecific(exception);
            // Only Java throwables get the extra formatted digest, logged at warning level.
            if (exception is Java.Lang.Throwable javaException)
            {
                string digest = JavaExceptionFormatter.Format(javaException);
                _logger.Value.Warn(digest);
            }
        }

        protected override void OnHandleFinished()
        {
            // Once handling finishes, the app is killed after the dialog's OK, or at once when no
            // main activity exists.
            ShowErrorDialog(KillApplication);
        }

        private static void ShowErrorDialog(Action dialogHandler)
        {
            // Posted to the application's synchronization context so the dialog is built on the
            // main thread, whichever thread raised the exception.
            Android.App.Application.SynchronizationContext.Post(_ =>
            {
                var currentActivity = _activityProvider.Value.MainActivity;

                if (currentActivity == null)
                {
                    dialogHandler();
                    return;
                }

                // The dialog is not cancelable, so back or outside taps cannot close it. OK is the
                // only way out, and it runs the kill handler.
                new Android.App.AlertDialog.Builder(currentActivity)
                    .SetTitle(MobileStrings.Error_WithExclamationPoint)
                    .SetMessage(MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication)
                    .SetCancelable(false)
                    .SetPositiveButton(MobileStrings.OK, (sender, args) => dialogHandler())
                    .Create()
                    .Show();

            }, null);
        }

        private static void KillApplication()
        {
            Resolver.Instance.Resolve<IKillApplicationService>().KillApplication();
        }
    }
}
