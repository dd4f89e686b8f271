/*
 * Closes positions from a parameter array, either with no return value or through a promise that
 * reports the result.
 */
using Common.Domain.Promises;
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading.TradingQueue
{
    public interface IClosePositionsService
    {
        void ClosePositions(ClosePositionParameter[] closePositionParameters);
        IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters);
    }
}
