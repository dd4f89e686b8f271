/*
 * Sends a statistics report described by a query string.
 */
namespace Common.Infrastructure.Connection.QualityStatistics
{
    public interface IPclStatisticsReportService
    {
        void Send(string queryString);
    }
}
