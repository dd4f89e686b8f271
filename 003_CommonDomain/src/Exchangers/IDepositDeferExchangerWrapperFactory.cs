/*
 * Creates deferred exchangers for a from-asset or a to-asset under a given trading account. The
 * JetBrains NotNull marks state that both arguments and the result must not be null.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using JetBrains.Annotations;

namespace Common.Domain.Exchangers
{
    public interface IDepositDeferExchangerWrapperFactory
    {
        [NotNull]
        IDeferExchanger CreateExchangerForFromAsset([NotNull] IAsset fromAsset, [NotNull] ITradingAccountInfo trader);

        [NotNull]
        IDeferExchanger CreateExchangerForToAsset([NotNull] IAsset toAsset, [NotNull] ITradingAccountInfo trader);
    }
}
