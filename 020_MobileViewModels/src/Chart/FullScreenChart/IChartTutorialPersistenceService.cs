using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Stores whether the chart tutorial was shown or put off.
    /// </summary>
    public interface IChartTutorialPersistenceService
    {
        /// <summary>
        /// Select your Favourite Tail (Chart Time Frame) screen was shown
        /// </summary>
        Boolean IsShown { get; set; }

        /// <summary>
        /// Skip Later pressed in current application session
        /// </summary>
        Boolean IsPressedLaterInCurrentApplicationSession { get; set; }
    }
}
