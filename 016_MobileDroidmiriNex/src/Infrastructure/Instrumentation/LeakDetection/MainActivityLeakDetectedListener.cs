/*
 * Handles StrictMode VM violations by logging the violation message as an error. It then shows a
 * "Leak Detected" message box with that message once the app's main thread is initialized.
 */
using Android.OS.Strictmode;
using Android.OS;
using Android.Util;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedListener : Object, StrictMode.IOnVmViolationListener
    {
        /// <summary>
        /// A logger is fetched from the factory on every access, tagged "DroidApplication".
        /// </summary>
        private static ILogger Logger => LoggerFactory.GetClassLogger("DroidApplication");

        public void OnVmViolation(Violation v)
        {
            LogAndSendToCBraltar(v.LocalizedMessage);
            ShowDialog(v.LocalizedMessage);
        }

        private static void ShowDialog(string message)
        {
            // Deferred until the main thread is initialized. Neither the wait nor the message box
            // can be cancelled, since both use PublicCancellationToken.None.
            Resolver
                .Instance
                .ExecuteInMainThreadWhenInitialized(() =>
                                                        Resolver
                                                            .Instance
                                                            .Resolve<IDialogService>()
                                                            .ShowMessageBoxAsync("Leak Detected",
                                                                                 "Error was sent to cBraltar:\n" +
                                                                                 message, MobileStrings.OK,
                                                                                 PublicCancellationToken.None),
                                                    PublicCancellationToken.None);
        }

        private static void LogAndSendToCBraltar(string message)
        {
            if (Logger != null)
            {
                Logger.Error(message);
            }
            else
            {
                // Writes to logcat at debug level under the same tag when the factory yields no
                // logger.
                Log.Debug("DroidApplication", message);
            }
        }
    }
}
