namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Gives an algorithm the chart areas it may draw in.
    /// </summary>
    public interface IChartProvider
    {
        T GetDefaultArea<T>();
    }
}
