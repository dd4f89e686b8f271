using Android.Graphics;

namespace Android.Views
{
    /// <summary>The device's one screen: portrait, 1080 x 1920 pixels.</summary>
    public class Display : Java.Lang.Object
    {
        public const int DefaultDisplay = 0;

        internal Display() { }

        public int DisplayId => DefaultDisplay;

        public SurfaceOrientation Rotation { get; set; } = SurfaceOrientation.Rotation0;

        public int Width => Rotation is SurfaceOrientation.Rotation0 or SurfaceOrientation.Rotation180 ? 1080 : 1920;

        public int Height => Rotation is SurfaceOrientation.Rotation0 or SurfaceOrientation.Rotation180 ? 1920 : 1080;

        public void GetSize(Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }

        public void GetRealSize(Point outSize) => GetSize(outSize);
    }
}
