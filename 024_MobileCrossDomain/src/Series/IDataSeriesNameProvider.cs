/*
 * Builds a data series name from line type, indicator unique name and lines count.
 */
namespace Mobile.CrossDomain.Series
{
    public interface IDataSeriesNameProvider
    {
        string GetDataSeriesName(string lineType, string indicatorUniqueName, int linesCount);
    }
}
