using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.DailyChange
{
    /// <summary>
    /// A view model made for a symbol owns the daily change source created for it; one made from
    /// a given source leaves that source to its owner.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDailyChangeValueSourceViewModelFactory))]
    public class DailyChangeValueSourceViewModelFactory : IDailyChangeValueSourceViewModelFactory
    {
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;

        public DailyChangeValueSourceViewModelFactory(IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
        {
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
        }

        public IDailyChangeValueSourceViewModel Create(ISymbol symbolModel)
        {
            return new DailyChangeValueSourceViewModel(_priceDeviationValueSourceFactory.CreateDailyChange(symbolModel), true);
        }

        public IDailyChangeValueSourceViewModel Create(IValueSourcePerDependency<PriceDeviation?> valueSource)
        {
            return new DailyChangeValueSourceViewModel(valueSource);
        }
    }
}
