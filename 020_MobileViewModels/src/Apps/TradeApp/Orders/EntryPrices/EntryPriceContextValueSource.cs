/*
 * Exposes the number inside the scope's entry price as a per-dependency decimal value source, and
 * marks its cached value stale whenever the shared entry price context reports a change.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    /// <summary>
    /// Entry price value source which provides direct value from <see cref="IEntryPriceContext"/>.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEntryPriceContextValueSource))]
    public class EntryPriceContextValueSource : ValueSourcePerDependency<decimal?>, IEntryPriceContextValueSource
    {
        private readonly IEntryPriceContext _entryPriceContext;

        public EntryPriceContextValueSource(IEntryPriceContext entryPriceContext)
        {
            _entryPriceContext = entryPriceContext;

            // Each instance subscribes to the shared context, so Dispose must remove this handler,
            // or the context keeps calling Invalidate on a disposed source.
            _entryPriceContext.ValueChanged += Invalidate;
        }

        protected override decimal? CalculateValue()
        {
            // Reads the inner value of the current EntryPrice on each recalculation.
            return _entryPriceContext?.Value.Value;
        }

        public override void Dispose()
        {
            _entryPriceContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
