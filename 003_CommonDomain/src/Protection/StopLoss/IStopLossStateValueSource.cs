/*
 * Names the IValueSourcePerDependency contract for StopLossState, adding no members.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Protection.StopLoss
{
    public interface IStopLossStateValueSource : IValueSourcePerDependency<StopLossState>
    {
    }
}
