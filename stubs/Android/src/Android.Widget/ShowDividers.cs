namespace Android.Widget
{
    [Flags]
    public enum ShowDividers
    {
        None = 0,
        Beginning = 1,
        Middle = 2,
        End = 4,
    }
}
