/*
 * Loads one named symbol from the symbol repository and keeps a chart-facing wrapper in step with
 * it across two threads. The constructor runs on the UI thread and posts to the main thread, where
 * it subscribes to repository readiness and fetches the symbol model once the repository is ready.
 * Each fetched model is stored in the wrapper on the main thread. Its digits info, ask and bid are
 * copied there and posted to the UI thread, which builds a ThreadSafeChartSymbol and raises the
 * wrapper events. Later quote changes follow the same route: read on the main thread, posted to
 * the UI thread, written into the current UI snapshot.
 */
using Core.Framework.Extension.Attributes;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Promises;
using Common.Domain;
using System;
using Mobile.ViewModels.Chart.Symbol;
using Core.Framework.Extension.Exceptions;

namespace Mobile.ViewModels.Chart.Symbol
{
    [UIThreadZone]
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Symbol.IChartSymbolProvider))]
    public class ChartSymbolProvider : IChartSymbolProvider, IDisposable
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ChartSymbolWrapper _symbolWrapper;
        private readonly string _symbolName;
        private readonly Lazy<ISymbolRepository> _symbolRepository;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Read and written only on the main thread; replaced each time the repository hands back a
        /// model.
        /// </summary>
        private ISymbol _symbolModel;
        /// <summary>
        /// Created and updated only on the UI thread; a new instance replaces it each time a symbol
        /// model is obtained.
        /// </summary>
        private ThreadSafeChartSymbol _threadSafeChartSymbol;

        public ChartSymbolProvider(string symbolName, Lazy<ISymbolRepository> symbolRepository,
            IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            ThreadAssert.IsUI();
            _symbolName = symbolName;
            _symbolRepository = symbolRepository;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _symbolWrapper = new ChartSymbolWrapper();

            // Subscribing and checking IsReady happen together on the main thread, so a repository
            // that is already ready is handled at once, and one that becomes ready later raises
            // Ready.
            _mainThreadDispatcher.ExecuteAsync(()=>
            {
                symbolRepository.Value.Ready += OnSymbolRepositoryReady;
                if (symbolRepository.Value.IsReady)
                    GetSymbolAsync();
            });
        }

        public IChartSymbolWrapper SymbolWrapper => _symbolWrapper;

        private void GetSymbolAsync()
        {
            // With no cancellation, the result arrives through OnSuccess; only a successful
            // promise reaches the handler.
            _symbolRepository.Value.GetSymbolModelByName(_symbolName, PublicCancellationToken.None)
                .OnSuccess(OnSymbolObtainedMainThread);
        }

        private void OnSymbolRepositoryReady()
        {
            // Readiness can be raised more than once, and every time it triggers a fresh fetch.
            GetSymbolAsync();
        }

        private void OnSymbolObtainedMainThread(GetSymbolModelPromiseResult result)
        {
            // Removing the handler from the previous model first keeps each model with at most one
            // subscription, so a repeated fetch does not double quote updates.
            if (_symbolModel != null)
                _symbolModel.QuotesChanged -= OnQuotesChangedMainThread;

            _symbolModel = result.SymbolModel;
            _symbolModel.QuotesChanged += OnQuotesChangedMainThread;
            _symbolWrapper.SetSymbolModel(_symbolModel);

            // These values are copied here on the main thread, so the UI thread never reads the
            // symbol model itself.
            var digitsInfo = _symbolModel.DigitsInfo;
            var ask = _symbolModel.Ask;
            var bid = _symbolModel.Bid;

            _uiThreadDispatcher.ExecuteAsync(() => OnSymbolObtainedUIThread(digitsInfo, ask, bid));
        }

        private void OnSymbolObtainedUIThread(DigitsInfo digitsInfo, Quote? ask, Quote? bid)
        {
            _threadSafeChartSymbol = new ThreadSafeChartSymbol
            {
                DigitsInfo = digitsInfo,
                Ask = ask,
                Bid = bid
            };

            // The snapshot is set before the events are raised, so handlers on the wrapper already
            // see the new UI-thread symbol.
            _symbolWrapper.SetUIThreadSymbol(_threadSafeChartSymbol);
            _symbolWrapper.RaiseChanged();
            _symbolWrapper.RaiseQuotesChanged();
        }

        private void OnQuotesChangedMainThread(QuoteType quoteType)
        {
            // Both quotes are read together whatever quoteType is, so the UI side always gets a
            // matching ask/bid pair.
            var ask = _symbolModel.Ask;
            var bid = _symbolModel.Bid;
            _uiThreadDispatcher.ExecuteAsync(() => OnQuotesChanged(ask, bid));
        }

        private void OnQuotesChanged(Quote? ask, Quote? bid)
        {
            // These writes go into whichever snapshot OnSymbolObtainedUIThread created last.
            _threadSafeChartSymbol.Ask = ask;
            _threadSafeChartSymbol.Bid = bid;
            _symbolWrapper.RaiseQuotesChanged();
        }

        public void Dispose()
        {
            // Both the Ready subscription and the QuotesChanged subscription on the symbol
            // model are removed on the main thread.
            _mainThreadDispatcher.ExecuteAsync(()=>
            {
                _symbolRepository.Value.Ready -= OnSymbolRepositoryReady;
                if (_symbolModel != null)
                    _symbolModel.QuotesChanged -= OnQuotesChangedMainThread;
            });
        }
    }
}
