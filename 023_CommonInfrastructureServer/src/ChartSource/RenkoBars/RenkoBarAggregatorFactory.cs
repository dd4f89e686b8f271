/*
 * Registered as one shared instance, the factory still creates a new, independent
 * RenkoBarAggregator on every call, so each history request gets its own band and buffer.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars
{
    [Export(InstanceKind.Single, typeof(IRenkoBarAggregatorFactory))]
    public class RenkoBarAggregatorFactory : IRenkoBarAggregatorFactory
    {
        public IRenkoBarAggregator Create(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote)
        {
            return new RenkoBarAggregator(symbolModel, renkoFramePeriod, initialQuote);
        }
    }
}
