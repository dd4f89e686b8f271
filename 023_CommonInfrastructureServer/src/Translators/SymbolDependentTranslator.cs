using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Encapsulates the mechanism of translating a proto-object into a domain object using an external <see cref="ISymbolModel"/>.
    /// The translator waits for the symbol model from repository, then it asks the translator itself to product the domain object.
    /// </summary>
    /// <typeparam name="TProto">The proto that is the source of data.</typeparam>
    /// <typeparam name="TDomain">The domain model that is produced.</typeparam>
    public abstract class SymbolDependentTranslator<TProto, TDomain> : IAsyncMultiTranslator<TProto, TDomain>, IDisposable
    {
        #region Fields

        private readonly ISymbolRepository _symbolRepository;
        private readonly IServerCommunicator _serverCommunicator;
        /// <summary>
        /// Requests queued while the repository was not ready; each is either translated or failed,
        /// and then the whole list is cleared.
        /// </summary>
        private readonly List<PromiseWithProtoObjects<TProto, TDomain>> _promisesAndProtoObjects;

        #endregion

        #region Ctor

        protected SymbolDependentTranslator(ISymbolRepository symbolRepository, IServerCommunicator serverCommunicator)
        {
            _promisesAndProtoObjects = new List<PromiseWithProtoObjects<TProto, TDomain>>();
            _symbolRepository = symbolRepository;
            _serverCommunicator = serverCommunicator;

            // Both subscriptions live until Dispose, which must be called to detach the translator
            // from the repository and communicator.
            _symbolRepository.IsReadyChanged += OnSymbolRepositoryIsReadyChanged;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        #endregion

        #region OnEvent methods

        /// <summary>
        /// Losing the connection fails every parked request with a result of succeed false and null
        /// items. Regaining it does nothing; parked requests wait for the repository instead.
        /// </summary>
        private void OnServerCommunicatorIsReadyChanged()
        {
            if (!_serverCommunicator.IsReady)
            {
                foreach (PromiseWithProtoObjects<TProto, TDomain> promisesAndObjects in _promisesAndProtoObjects)
                {
                    OnSymbolsWereNotReceived(promisesAndObjects.Promise);
                }

                _promisesAndProtoObjects.Clear();
            }
        }

        private void OnSymbolRepositoryIsReadyChanged()
        {
            // Only the transition to ready matters; requests stay parked while the repository
            // reports not ready.
            if (!_symbolRepository.IsReady)
            {
                return;
            }

            // Each parked request starts its own symbol fetch, and the list is emptied afterwards
            // so none is translated twice.
            foreach (PromiseWithProtoObjects<TProto, TDomain> promisesAndObjects in _promisesAndProtoObjects)
            {
                TranslateAndCompletePromise(promisesAndObjects.ProtoObjects, promisesAndObjects.Promise);
            }

            _promisesAndProtoObjects.Clear();
        }

        #endregion

        #region Virtual methods

        /// <summary>
        /// Returning false drops the proto from the result without failing the batch.
        /// </summary>
        protected virtual bool IsProtoObjectValid(TProto proto)
        {
            return true;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// The id must match the Id of an ISymbol that the repository returns, because results are
        /// looked up by it.
        /// </summary>
        protected abstract long GetSymbolId(TProto proto);

        protected abstract TDomain DoTranslate(TProto proto, ISymbol symbolModel);
        #endregion

        /// <summary>
        /// Asynchronously translates proto objects to domain objects.
        /// </summary>
        /// <param name="protoObjects">Proto objects that are to be translated.</param>
        /// <returns><see cref="IPromise{TResult}"/> to track async work.</returns>
        public IPromise<TranslatedItemsResult<TDomain>> ToDomain(IEnumerable<TProto> protoObjects)
        {
            Promise<TranslatedItemsResult<TDomain>> promise = new Promise<TranslatedItemsResult<TDomain>>();

            // When ready, the work starts immediately, and the promise may already be completed
            // when it is returned.
            if (_symbolRepository.IsReady)
            {
                TranslateAndCompletePromise(protoObjects, promise);
            }
            else
            {
                PromiseWithProtoObjects<TProto, TDomain> promiseWithObjects = new PromiseWithProtoObjects<TProto, TDomain>(promise, protoObjects);
                _promisesAndProtoObjects.Add(promiseWithObjects);
            }

            return promise;
        }

        /// <summary>
        /// Translates the proto objects, then resolves the promise.
        /// </summary>
        /// <param name="protoObjects">Proto objects.</param>
        /// <param name="promise">Promise whose lifetime to follow.</param>
        private void TranslateAndCompletePromise(IEnumerable<TProto> protoObjects, Promise<TranslatedItemsResult<TDomain>> promise)
        {
            // Ids are taken from all protos, invalid ones included, since filtering happens only
            // after the symbols arrive. protoObjects is enumerated here and again on success, so a
            // lazy sequence runs twice.
            long[] symbolIds = protoObjects.Select(GetSymbolId).ToArray();

            // No cancellation is used. A failed fetch yields the same failed result as a lost
            // connection.
            _symbolRepository.GetSeveralSymbolModelsByIds(symbolIds, PublicCancellationToken.None)
                             .OnSuccess(symbolsResult => OnSymbolsReceived(protoObjects, symbolsResult, promise))
                             .OnFailure(symbolsResult => OnSymbolsWereNotReceived(promise));
        }

        /// <summary>
        /// Failure carries null Items, so consumers must check success before reading them.
        /// </summary>
        private static void OnSymbolsWereNotReceived(Promise<TranslatedItemsResult<TDomain>> promise)
        {
            TranslatedItemsResult<TDomain> promiseResult = new TranslatedItemsResult<TDomain>(false, null);
            promise.RaiseCompleted(promiseResult);
        }

        private void OnSymbolsReceived(IEnumerable<TProto> protoObjects, GetSeveralSymbolModelsPromiseResult symbolModelsResult, Promise<TranslatedItemsResult<TDomain>> promise)
        {
            List<TDomain> domainItems = new List<TDomain>();

            IEnumerable<TProto> validProtoObjects = protoObjects.Where(IsProtoObjectValid);

            // ToDictionary throws if the repository returns two models with the same Id.
            Dictionary<long, ISymbol> symbols = symbolModelsResult.SymbolModels.ToDictionary(model => model.Id);

            foreach (TProto proto in validProtoObjects)
            {
                long identifier = GetSymbolId(proto);
                // The indexer throws KeyNotFoundException when a valid proto's symbol id is
                // missing from the returned models.
                ISymbol symbol = symbols[identifier];

                TDomain domain = DoTranslate(proto, symbol);
                domainItems.Add(domain);
            }

            TranslatedItemsResult<TDomain> promiseResult = new TranslatedItemsResult<TDomain>(true, domainItems);
            promise.RaiseCompleted(promiseResult);
        }

        #region IDisposable

        /// <summary>
        /// Only unsubscribes; requests still parked are neither completed nor cleared here.
        /// </summary>
        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= OnSymbolRepositoryIsReadyChanged;
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }

        #endregion
    }
}
