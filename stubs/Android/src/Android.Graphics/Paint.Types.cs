namespace Android.Graphics
{
    public partial class Paint
    {
        /// <summary>
        /// Style, Cap, Join and Align derive from Java.Lang.Object and give Name and Ordinal as
        /// properties, with no Values or ValueOf; Android's bound enums derive from Java.Lang.Enum,
        /// where Name and Ordinal are methods.
        /// </summary>
        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Fill = new Style("Fill", 0);
            public static readonly Style Stroke = new Style("Stroke", 1);
            public static readonly Style FillAndStroke = new Style("FillAndStroke", 2);

            private Style(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public sealed class Cap : Java.Lang.Object
        {
            public static readonly Cap Butt = new Cap("Butt", 0);
            public static readonly Cap Round = new Cap("Round", 1);
            public static readonly Cap Square = new Cap("Square", 2);

            private Cap(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public sealed class Join : Java.Lang.Object
        {
            public static readonly Join Miter = new Join("Miter", 0);
            public static readonly Join Round = new Join("Round", 1);
            public static readonly Join Bevel = new Join("Bevel", 2);

            private Join(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public sealed class Align : Java.Lang.Object
        {
            public static readonly Align Left = new Align("Left", 0);
            public static readonly Align Center = new Align("Center", 1);
            public static readonly Align Right = new Align("Right", 2);

            private Align(string name, int ordinal)
            {
                Name = name;
                Ordinal = ordinal;
            }

            public string Name { get; }

            public int Ordinal { get; }

            public override string ToString() => Name;
        }

        public class FontMetrics : Java.Lang.Object
        {
            public float Ascent;
            public float Bottom;
            public float Descent;
            public float Leading;
            public float Top;
        }
    }
}
