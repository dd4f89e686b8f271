namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Whether the chart is embedded in a screen or full screen.
    /// </summary>
    public enum ChartSize
    {
        Embedded,
        FullScreen,
        /// <summary>
        /// A chart with no panel titles: its title collection holds nothing and subscribes to nothing.
        /// </summary>
        Empty
    }
}
