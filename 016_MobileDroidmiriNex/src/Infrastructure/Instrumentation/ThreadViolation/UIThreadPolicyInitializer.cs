/*
 * Keeps the UI thread's StrictMode thread policy in line with a settings flag. Each Changed event
 * is passed to the UI thread, where Enable or Disable is applied. The constructor only subscribes,
 * so no policy changes until the first event or a direct call, and Dispose unsubscribes.
 */
using System;
using Android.OS;
using Core.Framework.Extension.Threading.Asserts;
using Java.Util.Concurrent;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation
{
    public class UIThreadPolicyInitializer : IDisposable
    {
        private readonly IUIThreadPolicyViolationSettingsService _settingsService;
        private readonly IUIThreadExecutor _uiThreadExecutor;

        public UIThreadPolicyInitializer(IUIThreadExecutor uiThreadExecutor, IUIThreadPolicyViolationSettingsService settingsService)
        {
            _settingsService = settingsService;
            _uiThreadExecutor = uiThreadExecutor;
            _settingsService.Changed += OnSettingsChanged;
        }

        private void OnSettingsChanged()
        {
            _uiThreadExecutor.Execute(() =>
            {
                if (_settingsService.IsEnabled)
                {
                    Enable();
                }
                else
                {
                    Disable();
                }
            });
        }

        public void Enable()
        {
            // A thread policy applies to the calling thread, so this must run on the UI thread to
            // affect it.
            ThreadAssert.IsUI();

            var builder = new StrictMode.ThreadPolicy.Builder()
                .DetectAll()
                .PermitDiskReads()
                .PenaltyLog();
            // Example: SdkInt 29 is above P (28) and gets the listener, while 28 or lower flashes
            // the screen instead.
            if ((int)Build.VERSION.SdkInt > (int)BuildVersionCodes.P)
                builder.PenaltyListener((IExecutor)_uiThreadExecutor, new UIThreadPolicyViolationListener());
            else
                builder.PenaltyFlashScreen();

            StrictMode.SetThreadPolicy(builder.Build());
        }

        public void Disable()
        {
            ThreadAssert.IsUI();

            // PermitAll turns off all detection and drops the policy set by Enable.
            StrictMode.SetThreadPolicy(new StrictMode.ThreadPolicy.Builder()
                .PermitAll()
                .Build());
        }

        public void Dispose()
        {
            _settingsService.Changed -= OnSettingsChanged;
        }
    }

}
