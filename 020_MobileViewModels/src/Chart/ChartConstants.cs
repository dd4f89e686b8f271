/*
 * Shared numeric limits and defaults for chart drawing, tapping, bar sizing and drawing or
 * indicator counts.
 */
namespace Mobile.ViewModels.Chart
{
    public static class ChartConstants
    {
        /// <summary>
        /// Values suffixed InDiu are in that unit, not raw pixels.
        /// </summary>
        public const double DefaultDistanceFromTradeToProtectionInDiu = 40;

        public const double AuraWidthInDiu = 10;

        public const double LinesTapDistanceInDiu = 20;
        public const double DotsTapDistanceInDiu = 20;

        /// <summary>
        /// Bar width bounds: 3 at the low end, 300 at the high end.
        /// </summary>
        public const int MinimumBarWidth = 3;

        public const int MaximumBarWidth = 300;

        /// <summary>
        /// Fractions, not percents: 0.2 is one fifth of the main panel height, 0.05 is five
        /// percent.
        /// </summary>
        public const double TickVolumePartFromMainPanelHeight = 0.2;

        public const double TrendBarsVerticalOffsetPercentage = 0.05;
        
        public const int MinLineDash=0;
        public const int MaxLineDash=5;

        public const int MinLineWidth = 1;
        public const int MaxLineWidth = 5;

        public const int DefaultStepSize = 1;

        /// <summary>
        /// Count caps; the non-overlay cap of 10 sits below the total indicator cap of 15.
        /// </summary>
        public const int MaxDrawingsCount = 30;
        public const int MaxIndicatorsCount = 15;
        public const int MaxNonOverlayIndicatorsCount = 10;
    }
}
