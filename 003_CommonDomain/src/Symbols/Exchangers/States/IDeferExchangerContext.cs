/*
 * Context that a deferred exchanger's states call back into. It supplies the source and target
 * assets and the trader, and builds the state objects: initialized, requesting, disconnected,
 * failed, obsolete assets and disposed. It also receives notifications about the results of
 * exchanger and related-symbol requests. The transition methods of IDeferExchangerState return a
 * state, and the Create methods here can supply that state.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.States
{
    public interface IDeferExchangerContext
    {
        IAsset FromAsset { get; }
        IAsset ToAsset { get; }
        ITradingAccountInfo Trader { get; }

        void OnChanged();

        void OnRelatedSymbolsReceived(IEnumerable<ISymbol> symbols);
        void OnFailedToReceiveRelatedSymbols();

        IDeferExchangerState CreateInitialized(IAssetExchanger assetExchanger);

        IDeferExchangerState CreateDisconnected();
        IDeferExchangerState CreateFailed();
        
        /// <summary>
        /// The requesting state is built around the pending promise for the exchanger.
        /// </summary>
        IDeferExchangerState CreateRequesting(IPromise<CreateExchangerResult> createExchangerPromise);
        IDeferExchangerState CreateObsoleteAssetsState();

        void OnExchangerReceived(IAssetExchanger assetExchanger);
        void OnFailedToReceiveExchanger();

        void OnExchangerAsyncManagerReady();

        IDeferExchangerState CreateDisposed();
    }
}
