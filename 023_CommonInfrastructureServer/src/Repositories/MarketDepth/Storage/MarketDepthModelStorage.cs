/*
 * Keeps market depth for every symbol in a bid store and an ask store, each ordered by its own
 * comparer from the comparer factory. Each incoming protobuf depth event is translated once per
 * side, applied to both stores, and reported through a single changed event that lists the prices
 * changed on either side. Clearing one symbol empties both of its models and raises that event
 * with an empty price set and the Cleared type. Readers get the per-side models directly, and
 * these are created on first request.
 */
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    [Export(InstanceKind.Single, typeof(IMarketDepthModelStorage))]
    public class MarketDepthModelStorage : IMarketDepthModelStorage
    {
        /// <summary>
        /// One shared empty set is enough because a clear notification carries no prices.
        /// </summary>
        private static readonly PricesSet _emptyPricesSet = new PricesSet(Enumerable.Empty<decimal>());

        private readonly IMarketDepthModelPerQuoteTypeStorage _askModelPerQuoteTypeStorage;

        private readonly IMarketDepthModelPerQuoteTypeStorage _bidModelPerQuoteTypeStorage;

        private readonly IDepthEventTranslator _depthEventTranslator;

        /// <summary>
        /// Raised after every update and every clear of one symbol, but not by Clear.
        /// </summary>
        private readonly SimpleEvent<MarketDepthChangedArgs> _symbolMarketDepthChangedEvent = new SimpleEvent<MarketDepthChangedArgs>();


        public MarketDepthModelStorage(IMarketDepthModelPerQuoteTypeStorageFactory marketDepthModelPerQuoteTypeStorageFactory, IDepthEventTranslator depthEventTranslator,
            IMarketDepthPricesComparerFactory marketDepthPricesComparerFactory)
        {
            _depthEventTranslator = depthEventTranslator;
            var bidPricesComparer = marketDepthPricesComparerFactory.Create(MarketDepthQuoteType.Bid);
            var askPricesComparer = marketDepthPricesComparerFactory.Create(MarketDepthQuoteType.Ask);

            _bidModelPerQuoteTypeStorage = marketDepthModelPerQuoteTypeStorageFactory.Create(bidPricesComparer);
            _askModelPerQuoteTypeStorage = marketDepthModelPerQuoteTypeStorageFactory.Create(askPricesComparer);
        }

        public void ClearMarketDepthForSymbolId(long symbolId)
        {
            _bidModelPerQuoteTypeStorage.ClearModelForSymbol(symbolId);
            _askModelPerQuoteTypeStorage.ClearModelForSymbol(symbolId);
            var eventArgs = new MarketDepthChangedArgs(symbolId, _emptyPricesSet, MarketDepthChangeType.Cleared);
            _symbolMarketDepthChangedEvent.Raise(eventArgs);
        }

        public IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
        {
            // Any value other than Ask selects the bid store.
            return marketDepthQuoteType == MarketDepthQuoteType.Ask ? _askModelPerQuoteTypeStorage.GetModelForSymbol(symbol) : _bidModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
        }

        public void UpdateMarketDepth(ISymbol symbolModel, ProtoDepthEvent protoDepthEvent)
        {
            // The same protobuf event is translated once for each side, and each result goes only
            // to the store of that side.
            var askDepthEvent = _depthEventTranslator.ToDomain(protoDepthEvent, MarketDepthQuoteType.Ask);
            var bidDepthEvent = _depthEventTranslator.ToDomain(protoDepthEvent, MarketDepthQuoteType.Bid);

            var askModelUpdateResult = _askModelPerQuoteTypeStorage.UpdateMarketDepth(symbolModel, askDepthEvent);
            var bidModelUpdateResult = _bidModelPerQuoteTypeStorage.UpdateMarketDepth(symbolModel, bidDepthEvent);

            // Ask prices come first, then bid prices; the event is raised even when neither side
            // reports a changed price.
            var changedPrices = askModelUpdateResult.ChangedPrices.Concat(bidModelUpdateResult.ChangedPrices);
            var eventArgs = new MarketDepthChangedArgs(symbolModel.Id, new PricesSet(changedPrices), MarketDepthChangeType.Updated);
            _symbolMarketDepthChangedEvent.Raise(eventArgs);
        }

        public ISimpleEvent<MarketDepthChangedArgs> SymbolMarketDepthChangedEvent
            => _symbolMarketDepthChangedEvent;

        /// <summary>
        /// Drops the models of both sides without raising SymbolMarketDepthChangedEvent, unlike
        /// ClearMarketDepthForSymbolId.
        /// </summary>
        public void Clear()
        {
            _askModelPerQuoteTypeStorage.Clear();
            _bidModelPerQuoteTypeStorage.Clear();
        }

        public IMarketDepthModel GetBidMarketDepthForSymbol(ISymbol symbol)
        {
            return _bidModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
        }

        public IMarketDepthModel GetAskMarketDepthForSymbol(ISymbol symbol)
        {
            return _askModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
        }
    }
}
