/*
 * Builds an exchanger between two assets. When both assets share an id, the promise is built at
 * once around an exchanger with no symbols. Otherwise the cached conversion provider is asked for
 * the symbols, and its outcome is mapped to a result. When a cancellation token is given, it is
 * attached to whichever promise was built.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Looks up the symbols between the two assets and builds an exchanger over them; each call
    /// gets an exchanger of its own. Assets with the same id need no symbol.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IExchangerAsyncFactory))]
    public class ExchangerAsyncFactory : ReadyStatusWrapper, IExchangerAsyncFactory
    {
        private readonly ISymbolsForConversionCachedProvider _symbolsForConversionProvider;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

        /// <summary>
        /// The provider goes to the base wrapper too, so this factory is ready exactly when the
        /// provider is.
        /// </summary>
        public ExchangerAsyncFactory(ISymbolsForConversionCachedProvider symbolsForConversionProvider,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
            : base(symbolsForConversionProvider)
        {
            _symbolsForConversionProvider = symbolsForConversionProvider;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
        }

        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, CancellationToken? cancellationToken = null)
        {
            IPromise<CreateExchangerResult> promise;
            if (from.AssetId == to.AssetId)
            {
                // An empty symbol array means there is no conversion step, and the promise is
                // created already holding its result.
                promise = new Promise<CreateExchangerResult>(
                    new CreateExchangerResult(true, new AssetExchanger(from, to, new ISymbol[0], _spotQuoteSubscriptionManager)));
            }
            else
            {
                // A failed lookup maps to a result flagged false with a null exchanger, so callers
                // check the flag before using the exchanger.
                promise = _symbolsForConversionProvider.Get(from, to).ConvertResult(
                    result => new CreateExchangerResult(true, new AssetExchanger(from, to, result.SymbolModels, _spotQuoteSubscriptionManager)),
                    result => new CreateExchangerResult(false, null));
            }

            // Without a token, the promise is returned unchanged.
            return cancellationToken.HasValue ? promise.WithCancellation(cancellationToken.Value) : promise;
        }
    }
}
