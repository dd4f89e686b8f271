namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Whether the chart is embedded in a screen or full screen.
    /// </summary>
    public enum ChartSize
    {
        Embedded,
        FullScreen
    }
}
