using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Builds exchangers for a trader's account. The symbols converted through are those of the
    /// connected account, so the request goes to the factory as it is; ready while the factory is.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IExchangerAsyncManager))]
    public class ExchangerAsyncManager : ReadyStatusWrapper, IExchangerAsyncManager
    {
        private readonly IExchangerAsyncFactory _exchangerAsyncFactory;

        public ExchangerAsyncManager(IExchangerAsyncFactory exchangerAsyncFactory)
            : base(exchangerAsyncFactory)
        {
            _exchangerAsyncFactory = exchangerAsyncFactory;
        }

        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, ITradingAccountInfo trader)
        {
            return _exchangerAsyncFactory.CreateExchangerAsync(from, to);
        }
    }
}
