namespace Android.Graphics
{
    public partial class Path
    {
        /// <summary>
        /// Derives from Java.Lang.Object with Name and Ordinal as properties; Android's bound
        /// Direction and FillType derive from Java.Lang.Enum, where these are methods.
        /// </summary>
        public sealed class Direction : Java.Lang.Object
        {
            public static readonly Direction Cw = new Direction("Cw", 0);
            public static readonly Direction Ccw = new Direction("Ccw", 1);

            private Direction(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public sealed class FillType : Java.Lang.Object
        {
            public static readonly FillType Winding = new FillType("Winding", 0);
            public static readonly FillType EvenOdd = new FillType("EvenOdd", 1);
            public static readonly FillType InverseWinding = new FillType("InverseWinding", 2);
            public static readonly FillType InverseEvenOdd = new FillType("InverseEvenOdd", 3);

            private FillType(string name, int ordinal)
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
