/*
 * Subscribes algorithm-side symbols to quotes and pushes incoming quote messages onto the symbol
 * objects held in storage. Subscribe sends one request for all symbols not yet subscribed. The
 * returned data message carries current quotes, and OnSubscriptionsUpdated sets each symbol's bid
 * and ask from it. Later quote data messages also only set bid and ask, while quote event messages
 * raise a tick. Dispose removes the three handlers added in the constructor.
 */
using System;
using System.Linq;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolSubscriptionController : ISmallSymbolSubscriptionController, IDisposable
    {
        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly ISmallSymbolStorage _symbolStorage;


        public SmallSymbolSubscriptionController(ISmallSymbolStorage symbolStorage,
            IMessageHandlingStrategy messageHandlingStrategy)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _symbolStorage = symbolStorage;

            _messageHandlingStrategy.Subscribe<UpdatedSymbolSubscriptionsDataMessage>(OnSubscriptionsUpdated);
            _messageHandlingStrategy.Subscribe<ChangedSymbolQuotesDataMessage>(OnSymbolQuotesChanged);
            _messageHandlingStrategy.Subscribe<ChangedSymbolQuotesEventMessage>(OnSymbolTick);
        }

        public void Subscribe(params ISmallSymbol[] symbols)
        {
            // Null symbols, symbols without Info and symbols already subscribed are skipped; for
            // example, given EURUSD subscribed, GBPUSD not subscribed and a null entry, only
            // GBPUSD is requested.
            var symbolNames = symbols.Where(symbol => symbol?.Info != null && !symbol.IsSubscribed)
                .Select(symbol => symbol.Name)
                .ToArray();

            // Returns without sending anything when every symbol was filtered out.
            if (symbolNames.Length == 0)
            {
                return;
            }

            // The response type is the same data message subscribed to in the constructor, where
            // the returned quotes are applied.
            _messageHandlingStrategy.SendMessageWithResponse<UpdateSymbolSubscriptionsMessage, UpdatedSymbolSubscriptionsDataMessage>(
                new UpdateSymbolSubscriptionsMessage {SymbolsToSubscribe = symbolNames}, null);
        }

        private void OnSymbolQuotesChanged(ChangedSymbolQuotesDataMessage message)
        {
            var symbol = _symbolStorage.GetByName(message.SymbolQuote.SymbolName);
            // A quote data message only updates bid and ask; it raises no tick, unlike the event
            // message handled below.
            symbol.SetBidAsk(message.SymbolQuote.Bid, message.SymbolQuote.Ask);
        }

        private void OnSymbolTick(ChangedSymbolQuotesEventMessage message)
        {
            var symbol = _symbolStorage.GetByName(message.SymbolQuote.SymbolName);
            symbol.RaiseTick(message.SymbolQuote.Bid, message.SymbolQuote.Ask);
        }

        private void OnSubscriptionsUpdated(UpdatedSymbolSubscriptionsDataMessage message)
        {
            foreach (var symbolQuote in message.SymbolQuotes)
            {
                var symbol = _symbolStorage.GetByName(symbolQuote.SymbolName);
                symbol.SetBidAsk(symbolQuote.Bid, symbolQuote.Ask);
            }
        }

        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<UpdatedSymbolSubscriptionsDataMessage>(OnSubscriptionsUpdated);
            _messageHandlingStrategy.Unsubscribe<ChangedSymbolQuotesDataMessage>(OnSymbolQuotesChanged);
            _messageHandlingStrategy.Unsubscribe<ChangedSymbolQuotesEventMessage>(OnSymbolTick);
        }
    }
}
