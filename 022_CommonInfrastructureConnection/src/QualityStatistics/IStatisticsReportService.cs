/*
 * Sends a statistics report built from a query string.
 */
namespace Common.Infrastructure.Connection.QualityStatistics
{
    public interface IStatisticsReportService
    {
        void Send(string queryString);
    }
}
