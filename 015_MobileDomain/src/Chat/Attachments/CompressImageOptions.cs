/*
 * Image compression settings in one of two modes. Fixed size uses the given width and height with
 * ratio 1. Ratio scaling uses the given ratio with width and height 0. PreviewImageOptions is
 * fixed size at quality 75, 48 by 48.
 */
namespace Mobile.Domain.Chat.Attachments
{
    public readonly struct CompressImageOptions
    {
        public static readonly CompressImageOptions PreviewImageOptions = new CompressImageOptions(75, 48, 48);

        public CompressImageOptions(int quality, int width, int height)
        {
            Quality = quality;
            ScaleType = ImageScaleType.FixedSize;
            Width = width;
            Height = height;
            Ratio = 1f;
        }

        public CompressImageOptions(int quality, float ratio)
        {
            Quality = quality;
            ScaleType = ImageScaleType.Ratio;
            Height = 0;
            Width = 0;
            Ratio = ratio;
        }

        public int Quality { get; }
        public ImageScaleType ScaleType { get; }
        public int Height { get; }
        public int Width { get; }
        public float Ratio { get; }
    }
}
