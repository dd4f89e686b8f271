namespace Android.Graphics
{
    public partial class Shader
    {
        public sealed class TileMode : Java.Lang.Object
        {
            public static readonly TileMode Clamp = new TileMode("Clamp", 0);
            public static readonly TileMode Repeat = new TileMode("Repeat", 1);
            public static readonly TileMode Mirror = new TileMode("Mirror", 2);

            private TileMode(string name, int ordinal)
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
