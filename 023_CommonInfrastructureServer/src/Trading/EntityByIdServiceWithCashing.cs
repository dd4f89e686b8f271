/*
 * Resolves domain entities by numeric id through a request/response round trip and keeps every
 * successfully translated entity in an in-memory cache. A lookup first checks the dictionary under
 * a lock and returns an already completed promise on a hit. On a miss it sends a request carrying
 * only the id, casts the successful response, and hands its payload to the async translator. The
 * translated item is cached and then delivered through the promise. Transport and translation
 * failures complete the same promise with a false result and a default entity, and nothing is
 * cached for them.
 */
namespace Common.Infrastructure.Server.Trading
{
    using System.Collections.Generic;
    using Common.Domain.Connection;
    using Common.Domain.Promises;
    using Common.Domain.Trade;
    using Common.Infrastructure.Server.Translators;
    using Core.Connection.Protobuf.Server.Interfaces;

    public class EntityByIdServiceWithCashing<TDomain, TProtoRequest, TProtoResponce, TProto> : IDomainEntityByIdService<TDomain>
        where TProtoRequest : class, IRequestableById<TProtoRequest>, new()
        where TProtoResponce : class, IResponseContainer<TProto>
        where TProto : class, new()
    {
        /// <summary>
        /// Its SendRequest gives back an IServerRequest whose Complete event drives the rest of the
        /// miss path.
        /// </summary>
        private readonly ICommunicator _communicator;
        private readonly IAsyncMultiTranslator<TProto, TDomain> _translator;
        /// <summary>
        /// Guards DomainObjects for both the lookup in GetEntity and the insert in AddEntity.
        /// </summary>
        private readonly object _lockObject = new object();

        /// <summary>
        /// Keyed by the requested entity id, not by any id read from the translated item. Entries
        /// are never removed here.
        /// </summary>
        protected readonly Dictionary<long, TDomain> DomainObjects;

        public EntityByIdServiceWithCashing(ICommunicator communicator, IAsyncMultiTranslator<TProto, TDomain> translator)
        {
            _communicator = communicator;
            _translator = translator;
            DomainObjects = new Dictionary<long, TDomain>();
        }

        public IPromise<GetEntityResult<TDomain>> GetEntity(long entityId)
        {
            // Cache hit: the promise is already completed, so no request is sent. The read is
            // under the same lock as the write in AddEntity.
            TDomain cached;
            bool found;
            lock (_lockObject)
            {
                found = DomainObjects.TryGetValue(entityId, out cached);
            }

            if (found)
            {
                return Promise.WithResult(new GetEntityResult<TDomain>(true, cached));
            }

            // Returned still pending. It is completed later from the request or translator
            // callbacks.
            var resultAction = new Promise<GetEntityResult<TDomain>>();

            // Concurrent misses for the same id each send their own request, because nothing marks
            // an id as pending.
            SendRequest(entityId).Complete += args =>
                {
                    if (args.Succeed)
                    {
                        // A successful response of another type makes this cast throw
                        // InvalidCastException inside the handler.
                        var response = (TProtoResponce)args.Response;
                        _translator.ToDomain(response.Response)
                                   .OnSuccess(r => OnItemTranslated(entityId, r, resultAction))
                                   .OnFailure(_ => RaiseFailed(resultAction));
                    }
                    else
                    {
                        RaiseFailed(resultAction);
                    }
                };

            return resultAction;
        }

        private void OnItemTranslated(long entityId, TranslatedItemResult<TDomain> translatedItemResult, Promise<GetEntityResult<TDomain>> resultPromise)
        {
            var domain = translatedItemResult.Item;

            // If another request cached this id first, that entry is kept. This caller still
            // receives its own freshly translated item.
            AddEntity(domain, entityId);

            resultPromise.RaiseCompleted(new GetEntityResult<TDomain>(true, domain));
        }

        private static void RaiseFailed(Promise<GetEntityResult<TDomain>> asyncAction)
        {
            asyncAction.RaiseCompleted(new GetEntityResult<TDomain>(false, default(TDomain)));
        }

        private IServerRequest SendRequest(long entityId)
        {
            var request = new TProtoRequest {Id = entityId};
            return _communicator.SendRequest(request);
        }

        private void AddEntity(TDomain domain, long id)
        {
            // Checked inside the lock, so that Dictionary.Add never throws on a duplicate key.
            lock (_lockObject)
            {
                if (!Contains(id))
                {
                    DomainObjects.Add(id, domain);
                }
            }
        }

        private bool Contains(long orderId)
        {
            return DomainObjects.ContainsKey(orderId);
        }
    }
}
