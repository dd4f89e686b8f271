/*
 * Maps a TotalMarginCalculationType to the strategy that combines a symbol's sell and buy margins:
 * Max takes the larger, Sum adds them, and Net takes the absolute difference.
 */
using System;

using Common.Domain.Account;

using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(InstanceKind.Single, typeof(IMarginPerSymbolCalculationStrategyFactory))]
    public class MarginPerSymbolCalculationStrategyFactory : IMarginPerSymbolCalculationStrategyFactory
    {
        public IMarginPerSymbolCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType)
        {
            // Each call creates a new strategy object; none of the strategies holds state.
            switch (totalMarginCalculationType)
            {
                case TotalMarginCalculationType.Max:
                    return new MaxMarginCalculationStrategy();

                case TotalMarginCalculationType.Sum:
                    return new SumMarginCalculationStrategy();

                case TotalMarginCalculationType.Net:
                    return new NetMarginCalculationStrategy();

                default:
                    // Any other value, such as an undefined number cast to the enum, throws.
                    throw new ArgumentOutOfRangeException(nameof(totalMarginCalculationType), totalMarginCalculationType, null);
            }
        }
    }
}
