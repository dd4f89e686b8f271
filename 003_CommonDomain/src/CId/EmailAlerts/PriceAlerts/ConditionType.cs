/*
 * The two price comparisons a price alert can use: at or above, or at or below.
 */
namespace Common.Domain.CId.EmailAlerts.PriceAlerts
{
    public enum ConditionType
    {
        GreaterOrEqual,
        LessOrEqual,
    }
}
