/*
 * Contract for the take profit minimum check: an error flag for a pips value and the message for a
 * given minimum.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface IMinTakeProfitPipsValueValidator
    {
        string GetErrorMessage(decimal? minTakeProfitDistance);

        bool HasError(decimal pipsValue, decimal? minPipsValue);
    }
}
