/*
 * Creates deferred exchangers between two assets and takes no trading account argument.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers
{
    public interface ITraderDeferExchangerFactory
    {
        IDeferExchanger CreateExchanger(
            IAsset fromAsset,
            IAsset toAsset
        );
    }
}
