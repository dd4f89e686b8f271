using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    /// <summary>
    /// Loads one range of historical bars from the server when begun.
    /// </summary>
    public interface IGetHistoricalDataFromServerPromise<out T> : IExecutablePromise<T> where T : PromiseResult
    {
    }
}
