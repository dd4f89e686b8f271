namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        AxisSpecified = 1,
        AxisPullBefore = 2,
        AxisPullAfter = 4,
        Left = 3,
        Right = 5,
        CenterHorizontal = 1,
        HorizontalGravityMask = 7,
        Top = 48,
        Bottom = 80,
        CenterVertical = 16,
        VerticalGravityMask = 112,
        FillVertical = 112,
        FillHorizontal = 7,
        Fill = 119,
        Center = 17,
        RelativeLayoutDirection = 8388608,
        Start = 8388611,
        End = 8388613,
        ClipHorizontal = 8,
        ClipVertical = 128,
    }
}
