/*
 * Turns each quote-change message from the dispatcher into a QuotesUpdated event carrying the
 * symbol's name.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    public class SymbolsObserver : ISymbolsObserver
    {
        public SymbolsObserver(IMessageDispatcher messageDispatcher)
        {
            messageDispatcher.Subscribe<ChangedSymbolQuotesDataMessage>(OnUpdateBidAskMessage);
        }

        public event Action<string> QuotesUpdated;

        private void OnUpdateBidAskMessage(ChangedSymbolQuotesDataMessage message)
        {
            // Only the symbol name is passed on. Subscribers must fetch the quote values
            // themselves.
            QuotesUpdated.Raise(message.SymbolQuote.SymbolName);
        }
    }
}
