namespace Android.Text.Style
{
    public class AbsoluteSizeSpan : CharacterStyle
    {
        public AbsoluteSizeSpan(int size) : this(size, false) { }

        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }

        public bool Dip { get; }
    }
}
