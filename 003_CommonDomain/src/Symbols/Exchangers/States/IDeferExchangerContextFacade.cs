/*
 * Event side of a deferred exchanger's context. It signals that an exchanger can be requested,
 * that one arrived or failed, a disconnection, or a general change. It also fetches the related
 * symbols, supplies the first state, and is disposable.
 */
using System;
using Common.Domain.Promises;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers.States
{
    public interface IDeferExchangerContextFacade : IDisposable
    {
        event Action ReadyToRequestExchanger;
        event Action<IAssetExchanger> ExchangerReceived;
        event Action FailedToReceiveExchanger;
        event Action Disconnected;

        event Action Changed;

        IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbolsAsync();

        IDeferExchangerState CreateInitialState();
    }
}
