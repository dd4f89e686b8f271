/*
 * Builds per-dependency value sources of nullable minimum distances for modifying a market order.
 * There is one source each for stop loss, guaranteed stop loss and take profit, each built from a
 * symbol context and a position context.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyMarketOrderMinDistanceValueSourcesFactory
    {
        IValueSourcePerDependency<decimal?> CreateMinStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext);

        IValueSourcePerDependency<decimal?> CreateMinGuaranteedStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext);

        IValueSourcePerDependency<decimal?> CreateMinTakeProfitDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext);
    }
}
