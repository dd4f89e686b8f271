/*
 * Holds a deferred deposit-to-USD exchanger, raises Changed with an exchanger, and must be
 * disposed as it inherits IDisposable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Assets.DepositAsset
{
    public interface IDepositToUsdExchangerProvider : IReadyStatusProvider, IDisposable
    {
        IDeferExchanger Value { get; }

        event Action<IDeferExchanger> Changed;
    }
}
