/*
 * An indicator series with an identity string, whose GetChanges returns values from a start index.
 */
namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public interface ISmallOutgoingIndicatorSeries:ISmallIndicatorSeriesBase
    {
        string Identity { get; }
        double[] GetChanges(int startIndex);
    }
}
