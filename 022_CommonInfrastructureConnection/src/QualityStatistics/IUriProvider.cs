/*
 * Builds a URI string from the given query string.
 */
namespace Common.Infrastructure.Connection.QualityStatistics
{
    public interface IUriProvider
    {
        string GetUri(string queryString);
    }
}
