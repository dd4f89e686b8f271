namespace dorlaTor.API.Indicators
{
    /// <summary>
    /// A moving average of a data series.
    /// </summary>
    public interface MovingAverage
    {
        IndicatorDataSeries Result { get; }
    }
}
