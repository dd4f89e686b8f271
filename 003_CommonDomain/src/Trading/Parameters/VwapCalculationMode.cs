/*
 * Chooses whether VWAP uses cached data or live data.
 */
namespace Common.Domain.Trading.Parameters
{
    public enum VwapCalculationMode
    {
        CacheData,
        LiveData
    }
}
