namespace dorlaTor.API
{
    /// <summary>
    /// The chart area an indicator draws in, given by the chart provider of the indicator.
    /// </summary>
    public interface IndicatorArea
    {
    }
}
