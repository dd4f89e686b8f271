/*
 * Classifies why chart source data could not be produced, from unknown or missing symbols to rate
 * limits and connection trouble.
 */
namespace Common.Domain.Chart.ChartSource
{
    public enum ChartSourceErrorType
    {
        Unknown,
        SymbolDisabled,
        SymbolNotFound,
        InvalidData,
        RequestFrequencyExceeded,
        ConnectionError,
        OriginRestriction
    }
}
