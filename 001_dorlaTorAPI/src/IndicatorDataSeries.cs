namespace dorlaTor.API
{
    /// <summary>
    /// A data series the indicator writes its results to.
    /// </summary>
    public interface IndicatorDataSeries : DataSeries
    {
        new double this[int index] { get; set; }
    }
}
