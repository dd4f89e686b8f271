/*
 * Holds fallback values for indicator metadata: a UTC time zone, step sizes of 0.1 and 1, the
 * Close series, a simple moving average and a one-hour time frame. The time frame is static
 * readonly rather than const because it is computed.
 */
using dorlaTor.API;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Extensions;

namespace Mobile.AlgoModel.PluginSystem.Metadata
{
    public static class DefaultMetadataValues
    {
        public const string DefaultTimeZone = "UTC";
        public const double DefaultDoubleStep = 0.1;
        public const double DefaultIntegerStep = 1;
        public const string DefaultDataSeries = "Close";
        public const MovingAverageType DefaultMovingAverageType = MovingAverageType.Simple;

        /// <summary>
        /// Built once at type initialization from the one-hour dorlaTor time frame.
        /// </summary>
        public static readonly ChartFramePeriodValue DefaultTimeFrame =
            ChartFramePeriodValue.Create(TimeFrame.Hour.ToFrontendFramePeriod());
    }
}
