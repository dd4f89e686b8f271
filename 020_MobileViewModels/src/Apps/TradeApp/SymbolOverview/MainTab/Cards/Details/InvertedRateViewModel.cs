/*
 * Exposes the inverted bid and ask rates for one symbol as formatted strings, together with their
 * trend directions. Each of the four comes from its own value source and is wrapped with
 * ToThreadSafeViewModel before it is exposed, and Dispose releases all four.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Trend;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.ValueSources;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    [Export(InstanceKind.PerDependency, typeof(IInvertedRateViewModel))]
    public class InvertedRateViewModel : ViewModel, IInvertedRateViewModel
    {
        public InvertedRateViewModel(ISymbol symbolModel, IInvertedRateFormatService invertedRateFormatService)
        {
            // Bid and Ask share the same symbol and format service; only the quote type differs
            // between them, and the same holds for the two trend sources below.
            Bid = new InvertedRateValueSource(symbolModel, QuoteType.Bid, invertedRateFormatService).ToThreadSafeViewModel();
            Ask = new InvertedRateValueSource(symbolModel, QuoteType.Ask, invertedRateFormatService).ToThreadSafeViewModel();
            BidTrendDirection = new InvertedTrendDirectionValueSource(symbolModel, QuoteType.Bid).ToThreadSafeViewModel();
            AskTrendDirection = new InvertedTrendDirectionValueSource(symbolModel, QuoteType.Ask).ToThreadSafeViewModel();
        }

        public IValueSourceViewModel<string> Bid { get; }

        public IValueSourceViewModel<string> Ask { get; }

        public IValueSourceViewModel<TrendDirection> BidTrendDirection { get; }

        public IValueSourceViewModel<TrendDirection> AskTrendDirection { get; }

        /// <summary>
        /// Disposes every wrapper the constructor created, since this view model is the one that
        /// made them.
        /// </summary>
        public void Dispose()
        {
            Bid.Dispose();
            Ask.Dispose();

            BidTrendDirection.Dispose();
            AskTrendDirection.Dispose();
        }
    }
}
