/*
 * Listens for incoming spot quotes and applies each one to its loaded symbol. No quote is handled
 * until EnsureInitialized subscribes to the receive client, and Dispose unsubscribes. For each
 * quote, BeforeQuotesChanged fires first; the symbol is then looked up and updated, and
 * AfterQuotesChanged fires only if some price changed.
 */
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.Symbol.Quotes
{
    [Export(InstanceKind.Single, typeof(IQuotesUpdatingService))]
    public sealed class QuotesUpdatingService : IQuotesUpdatingService
    {
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;
        private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
        private readonly ISymbolQuotesUpdater _symbolQuotesUpdater;
        private bool _isInitialized;

        public QuotesUpdatingService(
            [NotNull]ILoadedSymbolStorage loadedSymbolStorage, 
            [NotNull] ISpotQuoteReceiveClient spotQuoteReceiveClient, 
            [NotNull] ISymbolQuotesUpdater symbolQuotesUpdater)
        {
            _loadedSymbolStorage = loadedSymbolStorage;
            _spotQuoteReceiveClient = spotQuoteReceiveClient;
            _symbolQuotesUpdater = symbolQuotesUpdater;
        }

        public void EnsureInitialized()
        {
            if (_isInitialized)
                return;

            // The flag is set once and never cleared, so repeated calls cannot subscribe twice,
            // and a call after Dispose does not resubscribe.
            _isInitialized = true;
            _spotQuoteReceiveClient.QuoteReceived += UpdateQuote;
        }

        public event System.Action<ISpotQuote> BeforeQuotesChanged;

        public event System.Action<AfterQuotesChangedEventArgs> AfterQuotesChanged;

        private void UpdateQuote(ISpotQuote spotQuote)
        {
            // Raised for every incoming quote, including quotes for symbols that are not loaded
            // and are then dropped.
            BeforeQuotesChanged.Raise(spotQuote);
            var symbol = _loadedSymbolStorage.TryGetLoadedSymbolById(spotQuote.SymbolId);
            if (symbol == null)
                return;
            ApplyQuote(spotQuote, symbol);
        }

        private void ApplyQuote(ISpotQuote spotQuote, ISymbol symbol)
        {
            var writableModel = (IWritableSymbol)symbol;
            var quoteChangedFlags = _symbolQuotesUpdater.UpdateQuote(writableModel, spotQuote);
            if (!quoteChangedFlags.WasAnyQuoteChanged)
                return;

            // By this point the updater has already raised the symbol's own quotes-changed event,
            // so symbol listeners hear of the change before listeners of this service.
            AfterQuotesChanged.Raise(new AfterQuotesChangedEventArgs(symbol, quoteChangedFlags));
        }

        public void Dispose()
        {
            _spotQuoteReceiveClient.QuoteReceived -= UpdateQuote;
        }
    }
}
