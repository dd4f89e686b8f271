/*
 * ToString gives names such as Argb8888 and Jpeg, while the Android enums give ARGB_8888 and JPEG.
 */
namespace Android.Graphics
{
    public sealed partial class Bitmap
    {
        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Alpha8 = new Config("Alpha8", 0);
            public static readonly Config Rgb565 = new Config("Rgb565", 1);
            public static readonly Config Argb4444 = new Config("Argb4444", 2);
            public static readonly Config Argb8888 = new Config("Argb8888", 3);
            public static readonly Config RgbaF16 = new Config("RgbaF16", 4);
            public static readonly Config Hardware = new Config("Hardware", 5);

            private Config(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Jpeg = new CompressFormat("Jpeg", 0);
            public static readonly CompressFormat Png = new CompressFormat("Png", 1);
            public static readonly CompressFormat Webp = new CompressFormat("Webp", 2);

            private CompressFormat(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }
    }
}
