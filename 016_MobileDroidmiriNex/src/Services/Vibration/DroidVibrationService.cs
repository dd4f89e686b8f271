/*
 * Gives a short 200 ms vibration when the device has a vibrator and the ringer is in normal or
 * vibrate mode, and does nothing in silent mode. The audio and vibrator services are fetched from
 * the application context on first use and kept.
 */
using System;
using Android.App;
using Android.Media;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Vibration;
using Build = Android.OS.Build;

namespace Mobile.Droid.miriNex.Services.Vibration
{
    public class DroidVibrationService : IVibrationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidVibrationService));

        private const int VibrationMilliseconds = 200;
        private AudioManager _audioManager;
        private Android.OS.Vibrator _vibrator;
        /// <summary>
        /// ??= keeps the first non-null result; a null result is fetched again on the next access.
        /// </summary>
        private AudioManager AudioManager => _audioManager ??= AudioManager.FromContext(Application.Context);
        private Android.OS.Vibrator Vibrator => _vibrator ??= Android.OS.Vibrator.FromContext(Application.Context);

        public void ShortVibrate()
        {
            // If either service is missing, the request ends quietly.
            if (AudioManager == null || Vibrator == null)
            {
                return;
            }

            _logger.Info($"{nameof(ShortVibrate)} requested. Phone's ringer mode: {AudioManager.RingerMode}; Device has vibrator: {Vibrator.HasVibrator}");

            if (!Vibrator.HasVibrator)
            {
                return;
            }

            switch (AudioManager.RingerMode)
            {
                case RingerMode.Vibrate:
                case RingerMode.Normal:
                    Vibrate();
                    break;
                case RingerMode.Silent:
                    break;
                default:
                    // Any other ringer mode throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Vibrate()
        {
            if (Vibrator == null)
            {
                return;
            }

            // From Oreo (API 26) a one-shot effect is used, where -1 asks for the default
            // amplitude. Older versions use the deprecated duration overload, whose warning is
            // suppressed.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                Vibrator.Vibrate(VibrationEffect.CreateOneShot(VibrationMilliseconds, -1));
            }
            else
            {
#pragma warning disable 618
                Vibrator.Vibrate(VibrationMilliseconds);
#pragma warning restore 618
            }
        }
    }
}
