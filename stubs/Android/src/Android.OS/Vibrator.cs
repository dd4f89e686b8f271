using Android.Content;

namespace Android.OS
{
    /// <summary>The device's vibrator: it keeps the vibrations asked of it.</summary>
    public sealed class Vibrator : Java.Lang.Object
    {
        private readonly List<long> _vibrations = new List<long>();

        public bool HasVibrator => true;

        public bool HasAmplitudeControl => false;

        /// <summary>The durations of the vibrations so far, in milliseconds.</summary>
        public IReadOnlyList<long> Vibrations
        {
            get
            {
                lock (_vibrations)
                {
                    return _vibrations.ToArray();
                }
            }
        }

        public static Vibrator FromContext(Context context) => (Vibrator)context.GetSystemService(Context.VibratorService);

        public void Vibrate(long milliseconds)
        {
            lock (_vibrations)
            {
                _vibrations.Add(milliseconds);
            }
        }

        public void Vibrate(VibrationEffect vibe) => Vibrate(vibe.Duration);

        /// <summary>
        /// Keeps the recorded vibrations, while Android stops the current vibration.
        /// </summary>
        public void Cancel()
        {
        }
    }
}
