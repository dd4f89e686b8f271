namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// When a view inflates its layout. Normal, Low, High and Highest go through
    /// IViewActionScheduler; Immediate inflates at creation and Manual waits for InflateOnDemand.
    /// </summary>
    public enum InflatePriority
    {
        Normal,
        Low,
        High,
        Highest,
        Immediate,
        Manual
    }
}
