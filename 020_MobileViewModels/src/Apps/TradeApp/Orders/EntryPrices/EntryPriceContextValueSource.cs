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

        /// <summary>
        /// Returns null when no context is present. A null price inside a non-null context is not
        /// handled by this check.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            return _entryPriceContext?.Value.Value;
        }
    }
}
