/*
 * Contract that checks a stop loss pips value against either the guaranteed or the regular
 * nullable minimum distance and returns an error string or null.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface IMinStopLossPipsValueValidator
    {
        string GetErrorOrNull(bool isGuaranteedStopLoss, decimal pipsValue, decimal? minGuaranteedStopLossDistance,
            decimal? minStopLossDistance);    
    }
}
