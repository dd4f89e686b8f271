/*
 * Schedules repeated market depth refreshes. AddSymbol refreshes a symbol once, and only after
 * that refresh completes does the symbol join the refresh loop, whose RefreshSymbolModel event
 * triggers each further refresh. The loop is advanced only when the current refresh promise
 * completes, so refreshes run one at a time. Readiness is taken from the wrapped refresh service,
 * and each readiness change empties the loop.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IMarkedDepthScheduledRefreshService))]
    public class MarkedDepthScheduledRefreshService : ReadyStatusWrapper, IMarkedDepthScheduledRefreshService
    {
        private readonly IMarketDepthRefreshService _marketDepthRefreshService;
        private readonly IRefreshMarketDepthLoop _refreshMarketDepthLoop;

        public MarkedDepthScheduledRefreshService(IMarketDepthRefreshService marketDepthRefreshService,
            IFactory<IRefreshMarketDepthLoop> refreshMarketDepthLoopFactory) : base(marketDepthRefreshService)
        {
            _marketDepthRefreshService = marketDepthRefreshService;

            _refreshMarketDepthLoop = refreshMarketDepthLoopFactory.Create();
            _refreshMarketDepthLoop.RefreshSymbolModel += OnRefreshSymbolModel;
        }

        /// <summary>
        /// Emptying the loop here drops every symbol registered under the previous readiness state;
        /// symbols come back only through new AddSymbol calls.
        /// </summary>
        protected override void OnBeforeIsReadyChangedRaised()
        {
            base.OnBeforeIsReadyChangedRaised();
            _refreshMarketDepthLoop.Clear();
        }

        private void OnRefreshSymbolModel(ISymbol symbolModel)
        {
            _marketDepthRefreshService.RefreshMarketDepthFor(symbolModel).OnCompleted(result =>
            {
                // Advancing only after completion keeps one refresh in flight. The result is
                // ignored, and the promise completes with Failure as well, so a failed refresh
                // also moves the loop on.
                _refreshMarketDepthLoop.TryMoveNext();
            });
        }

        public void AddSymbol(ISymbol symbolModel)
        {
            _marketDepthRefreshService.RefreshMarketDepthFor(symbolModel).OnCompleted(result =>
            {
                _refreshMarketDepthLoop.AddSymbol(symbolModel);
            });
        }

        public void RemoveSymbol(ISymbol symbolModel)
        {
            _refreshMarketDepthLoop.RemoveSymbol(symbolModel);
        }

        public override void Dispose()
        {
            _refreshMarketDepthLoop.RefreshSymbolModel -= OnRefreshSymbolModel;
            _refreshMarketDepthLoop.Dispose();

            base.Dispose();
        }
    }
}
