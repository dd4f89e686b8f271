/*
 * Stop-loss settings: trailing and guaranteed flags plus the order trigger method.
 */
using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
    public interface IStopLoss
    {
        bool IsTrailing { get; }

        bool IsGuaranteed { get; }

        OrderTriggerMethod TriggerMethod { get; }
    }
}
