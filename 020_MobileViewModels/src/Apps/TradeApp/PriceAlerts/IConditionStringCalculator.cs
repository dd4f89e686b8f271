/*
 * Builds the condition text for a price alert from its quote type and condition type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    using Common.Domain.CId.EmailAlerts.PriceAlerts;
    using Common.Domain.Symbols;

    public interface IConditionStringCalculator
    {
        string GetConditionString(QuoteType quoteType, ConditionType conditionType);
    }
}
