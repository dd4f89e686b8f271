/*
 * Checks whether trading preconditions hold and returns the outcome.
 */
namespace Common.Domain.Trading
{
    public interface ITradingPreconditionService
    {
        TradingPrecondition CheckPrecondition();
    }
}
