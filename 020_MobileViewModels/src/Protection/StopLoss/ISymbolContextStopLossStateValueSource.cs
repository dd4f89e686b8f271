/*
 * Per-dependency value source of StopLossState that declares no members of its own.
 */
using Common.Domain.Protection.StopLoss;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Protection.StopLoss
{
    public interface ISymbolContextStopLossStateValueSource : IValueSourcePerDependency<StopLossState>
    {
    }
}
