namespace Android.Graphics
{
    /// <summary>
    /// A bitmap of a size, with the encoded bytes it was decoded from (if any). Nothing draws into it;
    /// Compress writes those source bytes unchanged, or nothing for a bitmap made in memory.
    /// </summary>
    public sealed partial class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height, Config config, byte[] source)
        {
            Width = width;
            Height = height;
            BitmapConfig = config ?? Config.Argb8888;
            Source = source;
        }

        public int Width { get; }

        public int Height { get; }

        public Config BitmapConfig { get; }

        public Config GetConfig() => BitmapConfig;

        public int Density { get; set; } = 160;

        public bool IsRecycled { get; private set; }

        public bool HasAlpha => BitmapConfig != Config.Rgb565;

        /// <summary>
        /// Always four bytes per pixel, whatever BitmapConfig is; Android uses fewer for Rgb565 and
        /// Alpha8.
        /// </summary>
        public int ByteCount => Width * Height * 4;

        internal byte[] Source { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
            {
                throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            }

            return new Bitmap(width, height, config, null);
        }

        /// <summary>
        /// Neither overload checks the area against the source, though Android throws
        /// IllegalArgumentException when the area falls outside it.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap(width, height, source.BitmapConfig, null);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => new Bitmap(width, height, source.BitmapConfig, null);

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0)
            {
                throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            }

            // The scaled bitmap keeps the original bytes, so Compress writes the image at its old
            // size.
            return new Bitmap(dstWidth, dstHeight, src.BitmapConfig, src.Source);
        }

        internal static Bitmap FromEncoded(int width, int height, byte[] source) => new Bitmap(width, height, Config.Argb8888, source);

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled)
            {
                throw new Java.Lang.IllegalStateException("Can't compress a recycled bitmap");
            }

            if (Source != null)
            {
                stream.Write(Source, 0, Source.Length);
            }

            return true;
        }

        public void Recycle() => IsRecycled = true;

        public void EraseColor(Color color)
        {
        }

        public Bitmap Copy(Config config, bool isMutable) => new Bitmap(Width, Height, config, Source);
    }
}
