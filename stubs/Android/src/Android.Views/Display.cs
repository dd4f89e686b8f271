using Android.Graphics;

namespace Android.Views
{
    /// <summary>The device's one screen, as DisplayMetrics: 720 x 1440 pixels in portrait.</summary>
    public class Display : Java.Lang.Object
    {
        public const int DefaultDisplay = 0;

        internal Display() { }

        public int DisplayId => DefaultDisplay;

        public SurfaceOrientation Rotation { get; set; } = SurfaceOrientation.Rotation0;

        private static readonly Android.Util.DisplayMetrics Metrics = new Android.Util.DisplayMetrics();

        private bool Portrait => Rotation is SurfaceOrientation.Rotation0 or SurfaceOrientation.Rotation180;

        public int Width => Portrait ? Metrics.WidthPixels : Metrics.HeightPixels;

        public int Height => Portrait ? Metrics.HeightPixels : Metrics.WidthPixels;

        /// <summary>
        /// Only sets width and height; Android's getMetrics also fills density, scaled density,
        /// density dpi and dpi.
        /// </summary>
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Width;
            outMetrics.HeightPixels = Height;
        }

        public void GetSize(Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }

        public void GetRealSize(Point outSize) => GetSize(outSize);
    }
}
