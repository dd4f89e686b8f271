/*
 * Reacts to StrictMode thread-policy violations. It skips violations with no stack trace or whose
 * text matches an ignore list. Otherwise it logs the violation as a warning and shows a message
 * box with the violation text once the main thread is initialized.
 */
using System;
using System.Linq;
using Android.OS;
using Android.OS.Strictmode;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation
{
    public class UIThreadPolicyViolationListener : Java.Lang.Object, StrictMode.IOnThreadViolationListener
    {
        /// <summary>
        /// A violation is dropped when its ToString contains any of these substrings.
        /// </summary>
        private static readonly string[] _ignoredMessages =
        {
            "com.segment.analytics.SegmentIntegration"
        };

        private static ILogger Logger => LoggerFactory.GetClassLogger("UIThreadPolicyViolationListener");

        public void OnThreadViolation(Violation v)
        {
            // Also guards against a null violation, so both cases return before anything is
            // logged.
            if (v?.StackTrace == null)
            {
                return;
            }

            string errorMessage = v.ToString();

            // Example: a violation whose text includes "com.segment.analytics.SegmentIntegration"
            // is neither logged nor shown.
            if (_ignoredMessages.Any(errorMessage.Contains))
            {
                return;
            }

            LogAndSendToCBraltar(v);
            ShowDialog(errorMessage);
        }

        private static void ShowDialog(string message)
        {
            Resolver
                .Instance
                .ExecuteInMainThreadWhenInitialized(() => Resolver.Instance.Resolve<IDialogService>().
                                            ShowMessageBoxAsync("UI thread policy violation Detected",
                                                                "Error was sent to cBraltar:\n" + message, MobileStrings.OK,
                                                                PublicCancellationToken.None), PublicCancellationToken.None);
        }

        private static void LogAndSendToCBraltar(Violation v)
        {
            Logger.Warn(v);
        }
    }
}
