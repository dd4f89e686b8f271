/*
 * Reports whether a trigger method is Opposite or DoubleOpposite. The nullable overload treats
 * null as not opposite.
 */
using Common.Domain.Trading.Protection;

namespace Common.Domain.Extensions
{
    public static class OrderTriggerMethodExtensions
    {
        public static bool IsOpposite(this OrderTriggerMethod? orderTriggerMethod)
        {
            return orderTriggerMethod != null && orderTriggerMethod.Value.IsOpposite();
        }

        public static bool IsOpposite(this OrderTriggerMethod orderTriggerMethod)
        {
            return orderTriggerMethod == OrderTriggerMethod.Opposite || orderTriggerMethod == OrderTriggerMethod.DoubleOpposite;
        }
    }
}
