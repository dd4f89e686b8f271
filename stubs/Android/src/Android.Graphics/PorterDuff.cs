namespace Android.Graphics
{
    public partial class PorterDuff : Java.Lang.Object
    {
        /// <summary>
        /// Derives from Java.Lang.Object with Name and Ordinal as properties, not from
        /// Java.Lang.Enum as Android's bound Mode does.
        /// </summary>
        public sealed class Mode : Java.Lang.Object
        {
            public static readonly Mode Clear = new Mode("Clear", 0);
            public static readonly Mode Src = new Mode("Src", 1);
            public static readonly Mode Dst = new Mode("Dst", 2);
            public static readonly Mode SrcOver = new Mode("SrcOver", 3);
            public static readonly Mode DstOver = new Mode("DstOver", 4);
            public static readonly Mode SrcIn = new Mode("SrcIn", 5);
            public static readonly Mode DstIn = new Mode("DstIn", 6);
            public static readonly Mode SrcOut = new Mode("SrcOut", 7);
            public static readonly Mode DstOut = new Mode("DstOut", 8);
            public static readonly Mode SrcAtop = new Mode("SrcAtop", 9);
            public static readonly Mode DstAtop = new Mode("DstAtop", 10);
            public static readonly Mode Xor = new Mode("Xor", 11);
            public static readonly Mode Darken = new Mode("Darken", 12);
            public static readonly Mode Lighten = new Mode("Lighten", 13);
            public static readonly Mode Multiply = new Mode("Multiply", 14);
            public static readonly Mode Screen = new Mode("Screen", 15);
            public static readonly Mode Add = new Mode("Add", 16);
            public static readonly Mode Overlay = new Mode("Overlay", 17);

            private Mode(string name, int ordinal)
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
