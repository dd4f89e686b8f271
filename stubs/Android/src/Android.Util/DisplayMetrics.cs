namespace Android.Util
{
    /// <summary>The device's screen: 720 x 1440 pixels at a plain density of 2 (360 x 720 dp).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public const int DensityDefault = 160;
        public const int DensityXhigh = 320;

        public float Density { get; set; } = 2f;

        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xhigh;

        public float ScaledDensity { get; set; } = 2f;

        public int WidthPixels { get; set; } = 720;

        public int HeightPixels { get; set; } = 1440;

        public float Xdpi { get; set; } = 320f;

        public float Ydpi { get; set; } = 320f;

        public void SetTo(DisplayMetrics o)
        {
            Density = o.Density;
            DensityDpi = o.DensityDpi;
            ScaledDensity = o.ScaledDensity;
            WidthPixels = o.WidthPixels;
            HeightPixels = o.HeightPixels;
            Xdpi = o.Xdpi;
            Ydpi = o.Ydpi;
        }

        /// <summary>
        /// Copies this stub's fixed 720 x 1440 screen at density 2; Android's setToDefaults sets
        /// width and height to zero and takes the density from the device.
        /// </summary>
        public void SetToDefaults() => SetTo(new DisplayMetrics());

        public override string ToString() => $"DisplayMetrics{{density={Density}, width={WidthPixels}, height={HeightPixels}, scaledDensity={ScaledDensity}}}";
    }
}
