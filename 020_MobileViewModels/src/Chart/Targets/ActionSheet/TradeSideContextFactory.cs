/*
 * Creates a fresh trade-side context on each call, starting at Buy; the per-dependency export
 * gives each consumer its own factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ITradeSideContextFactory))]
    public class TradeSideContextFactory : ITradeSideContextFactory
    {
        public IContext<TradeSide> CreateDefault()
        {
            return new Context<TradeSide>(TradeSide.Buy);
        }
    }
}
