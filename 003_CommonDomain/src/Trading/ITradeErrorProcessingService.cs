/*
 * Reports a trade error, given its code as a string.
 */
namespace Common.Domain.Trading
{
    public interface ITradeErrorProcessingService
    {
        void Report(string errorCode);
    }
}
