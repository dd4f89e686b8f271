namespace Android.Views
{
    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1,
        KeyboardTap = 3,
        ClockTick = 4,
        ContextClick = 6,
    }
}
