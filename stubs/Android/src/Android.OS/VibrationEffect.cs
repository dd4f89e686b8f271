namespace Android.OS
{
    public sealed class VibrationEffect : Java.Lang.Object
    {
        public const int DefaultAmplitude = -1;

        private VibrationEffect(long[] timings, int amplitude)
        {
            Timings = timings;
            Amplitude = amplitude;
        }

        public long[] Timings { get; }

        public int Amplitude { get; }

        public long Duration => Timings.Sum();

        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(new[] { milliseconds }, amplitude);

        /// <summary>
        /// Repeat is ignored here, while Android repeats the waveform from that index unless it is
        /// -1.
        /// </summary>
        public static VibrationEffect CreateWaveform(long[] timings, int repeat) => new VibrationEffect(timings, DefaultAmplitude);
    }
}
