/*
 * Checks a stop-loss price for a trade side, given a guaranteed flag and both guaranteed and
 * regular limits, and returns a string.
 */
using Common.Domain;

using Common.ViewModels;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IStopLossBuySellPriceValidator
    {
        string GetErrorOrNull(TradeSide tradeSide, bool isGuaranteedStopLoss, decimal protectionPrice, decimal guaranteedStopLossLimit, decimal stopLossLimit);
    }
}
