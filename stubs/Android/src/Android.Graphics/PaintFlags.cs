namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        /// <summary>
        /// Android defines more flags, from 64 upward; only these six exist here.
        /// </summary>
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }
}
