/*
 * Creates deferred exchangers that all share the one async exchanger manager.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    [Export(InstanceKind.Single, typeof(IDeferExchangerFactory))]
    public class DeferExchangerFactory : IDeferExchangerFactory
    {
        private readonly IExchangerAsyncManager _exchangerAsyncManager;

        public DeferExchangerFactory(IExchangerAsyncManager exchangerAsyncManager)
        {
            _exchangerAsyncManager = exchangerAsyncManager;
        }

        /// <summary>
        /// Each call returns a new exchanger, which starts its own request at once and must be
        /// disposed by the caller.
        /// </summary>
        public IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset, ITradingAccountInfo trader)
        {
            return new DeferExchanger(fromAsset, toAsset, trader, _exchangerAsyncManager);
        }
    }
}
