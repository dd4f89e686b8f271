/*
 * Checks a take-profit price for a trade side against one price limit.
 */
using Common.Domain;

using Common.ViewModels;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface ITakeProfitBuySellPriceValidator
    {
        string GetErrorOrNull(TradeSide tradeSide, decimal protectionPrice, decimal priceLimit);
    }
}
