/*
 * Stop trigger method: trade or opposite, each in a single or double form.
 */
namespace Common.Domain.Trading.Protection
{
    public enum OrderTriggerMethod
    {
        Trade,
        Opposite,
        DoubleTrade,
        DoubleOpposite
    }
}
