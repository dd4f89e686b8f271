using Common.Domain.Account;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Single. Each Create call returns a new source that stays subscribed to the symbol's
    /// QuotesChanged event until that source is disposed.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IShiftedQuoteValueSourceFactory))]
    public class ShiftedQuoteValueSourceFactory : IShiftedQuoteValueSourceFactory
    {
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;

        public ShiftedQuoteValueSourceFactory(IShiftedQuotesProvider shiftedQuotesProvider)
        {
            _shiftedQuotesProvider = shiftedQuotesProvider;
        }

        public IValueSourcePerDependency<Quote?> Create(
            ISymbol symbol,
            ITradingAccountInfo trader,
            SpotPriceType spotPriceType)
        {
            return new ShiftedQuoteValueSource(symbol, trader, spotPriceType, _shiftedQuotesProvider);
        }
    }
}
