/*
 * An immutable snapshot of DrawingMeter statistics in milliseconds: the longest and average wait
 * before a draw starts, and the longest draw duration.
 */
namespace Mobile.Views.DrawingMeters
{
    public readonly struct DrawingMetrics
    {
        public int MaxWaitingTime { get; }
        public int AverageWaitingTime { get; }
        public int MaxDrawingTime { get; }

        public DrawingMetrics(int maxWaitingTime, int averageWaitingTime, int maxDrawingTime)
        {
            MaxWaitingTime = maxWaitingTime;
            AverageWaitingTime = averageWaitingTime;
            MaxDrawingTime = maxDrawingTime;
        }
    }
}
