/*
 * Describes a chart source failure by ChartSourceErrorType and a text description.
 */
namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceError
    {
        ChartSourceErrorType Type { get; }
        string Description { get; }
    }
}
