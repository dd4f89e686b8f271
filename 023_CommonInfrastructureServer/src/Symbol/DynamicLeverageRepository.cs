/*
 * Caches dynamic leverages by id and fetches missing ones from the server on demand, with one
 * shared in-flight request per id. A lookup checks the cache, then the in-flight table, and
 * otherwise sends a by-id request. The response is translated, cached and returned. Server change
 * events keep the cache current by creating entries, updating them in place or removing them. The
 * cache is emptied on disconnect, and readiness is switched on once authentication completes.
 */
using System.Collections.Generic;
using Common.Connection.Connection;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Equality;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IDynamicLeverageRepository))]
    public class DynamicLeverageRepository : RepositoryBase, IDynamicLeverageRepository
    {
        private readonly IRepositoryDomainObjectsDictionary<IDynamicLeverage> _dynamicLeverages;
        private readonly IDynamicLeverageTranslator _dynamicLeverageTranslator;
        private readonly IServerCommunicator _serverCommunicator;
        /// <summary>
        /// Requests still awaiting a response, keyed by leverage id. An entry lives only until its
        /// promise completes.
        /// </summary>
        private readonly Dictionary<long, IPromise<DynamicLeveragePromiseResult>> _promisesInProgress = new Dictionary<long, IPromise<DynamicLeveragePromiseResult>>();

        public DynamicLeverageRepository(IServerCommunicator serverCommunicator, IDynamicLeverageTranslator dynamicLeverageTranslator,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _dynamicLeverageTranslator = dynamicLeverageTranslator;
            _dynamicLeverages = repositoryDomainObjectsDictionaryFactory.Create<IDynamicLeverage>();

            Communicator.RegisterCallback<ProtoDynamicLeverageChangedEvent>(OnDynamicLeverageChanged);
        }

        public IPromise<DynamicLeveragePromiseResult> GetLeverageBySymbolModelAsync(ISymbol symbolModel)
        {
            ThreadAssert.IsMain();

            // Readiness is read from the communicator. A disconnected server yields a
            // connection-error result at once.
            if (!Communicator.IsReady)
            {
                return Promise.WithResult(new DynamicLeveragePromiseResult(new ServerConnectionError()));
            }

            if (symbolModel.LeverageId != null)
            {
                long leverageId = symbolModel.LeverageId.Value;
                IDynamicLeverage dynamicLeverage;
                if (_dynamicLeverages.TryGetValue(leverageId, out dynamicLeverage))
                {
                    return Promise.WithResult(new DynamicLeveragePromiseResult(dynamicLeverage));
                }

                IPromise<DynamicLeveragePromiseResult> existingPromise;
                // Concurrent callers for the same id receive the very same promise rather than
                // triggering a second request.
                if (_promisesInProgress.TryGetValue(leverageId, out existingPromise))
                {
                    return existingPromise;
                }

                // The checked cast throws OverflowException for a negative id such as -1. Such a
                // symbol makes this call throw instead of sending a request.
                IPromise<DynamicLeveragePromiseResult> promise = _serverCommunicator
                    .SendRequestAsPromise(new ProtoGetDynamicLeverageByIDReq
                    {
                        LeverageId = checked((ulong)symbolModel.LeverageId.Value)
                    })
                    .ConvertResult(GetDynamicLeverageResult, GetErrorResult);
                // The entry is stored before the completion handler is attached, so the handler's
                // removal always follows the insertion.
                _promisesInProgress[leverageId] = promise;

                promise.OnCompleted(_ =>
                {
                    // Removal runs on success and failure alike, so after a failed fetch the next
                    // call sends a new request.
                    _promisesInProgress.Remove(leverageId);
                });

                return promise;
            }
            // A symbol without a leverage id gets an error result and never causes a request.
            return Promise.WithResult(new DynamicLeveragePromiseResult(new Error("LeverageId is null")));
        }

        protected override void OnDisconnected()
        {
            // Cached leverages are dropped on disconnect, so values are fetched again after
            // reconnecting.
            _dynamicLeverages.Clear();
            base.OnDisconnected();
        }

        protected override void OnAuthenticated()
        {
            // Set before the base handler runs, so anything it triggers already sees the
            // repository as ready.
            IsReady = true;
            base.OnAuthenticated();
        }

        private static DynamicLeveragePromiseResult GetErrorResult(PromiseResultWithResponse response)
        {
            // Failed requests pass the communicator's error through unchanged.
            return new DynamicLeveragePromiseResult(response.Error);
        }

        private DynamicLeveragePromiseResult GetDynamicLeverageResult(PromiseResultWithResponse response)
        {
            ProtoGetDynamicLeverageByIDRes protoResponse = (ProtoGetDynamicLeverageByIDRes)response.Response;

            IDynamicLeverage dynamicLeverage = _dynamicLeverageTranslator.Translate(protoResponse);
            // A change event may have cached this id while the request was in flight. In that case
            // the cached instance is returned and the fresh translation is discarded, keeping one
            // object per id.
            if (_dynamicLeverages.ContainsKey(dynamicLeverage.Id))
            {
                return new DynamicLeveragePromiseResult(_dynamicLeverages[dynamicLeverage.Id]);
            }

            _dynamicLeverages.Add(dynamicLeverage);

            return new DynamicLeveragePromiseResult(dynamicLeverage);
        }

        private void OnDynamicLeverageChanged(ProtoDynamicLeverageChangedEvent eventObject, string cmdId)
        {
            ProcessDynamicLeverageChangedEvent(eventObject);
        }

        private void ProcessDynamicLeverageChangedEvent(ProtoDynamicLeverageChangedEvent eventObject)
        {
            long dynamicLeverageId = eventObject.Leverage.LeverageId;
            switch (eventObject.Operation)
            {
                case ProtoCrudOperation.PROTO_CREATE:
                    // A create for a known id keeps the existing object and only logs a warning.
                    if (!_dynamicLeverages.ContainsKey(dynamicLeverageId))
                    {
                        AddToRepository(eventObject.Leverage);
                    }
                    else
                    {
                        _logger.Warn(string.Format("Attempt to create leverage with existed id: {0}", dynamicLeverageId));
                    }
                    break;

                case ProtoCrudOperation.PROTO_UPDATE:
                    IDynamicLeverage updatedDynamicLeverage = _dynamicLeverageTranslator.Translate(eventObject.Leverage);
                    if (_dynamicLeverages.ContainsKey(dynamicLeverageId))
                    {
                        // Updating in place keeps current the instance that callers already hold.
                        // An update for an unknown id is added as a new entry.
                        _dynamicLeverages[dynamicLeverageId].UpdateFrom(updatedDynamicLeverage);
                    }
                    else
                    {
                        _dynamicLeverages.Add(updatedDynamicLeverage);
                    }
                    break;

                case ProtoCrudOperation.PROTO_DELETE:
                    // Deleting an unknown id changes nothing and only logs a warning.
                    if (_dynamicLeverages.ContainsKey(dynamicLeverageId))
                    {
                        RemoveFromRepository(eventObject.Leverage);
                    }
                    else
                    {
                        _logger.Warn(string.Format("Attempt to delete leverage that is unexisted: {0}", dynamicLeverageId));
                    }
                    break;

                default:
                    {
                        // Any other operation value throws out of the event callback.
                        throw new System.ArgumentOutOfRangeException();
                    }
            }
        }

        private void RemoveFromRepository(ProtoDynamicLeverage protoLeverage)
        {
            _dynamicLeverages.RemoveByKey(protoLeverage.LeverageId);
        }

        private void AddToRepository(ProtoDynamicLeverage protoLeverage)
        {
            IDynamicLeverage dynamicLeverage = _dynamicLeverageTranslator.Translate(protoLeverage);

            _dynamicLeverages.Add(dynamicLeverage);
        }

        /// <summary>
        /// One logger shared by all instances, named by a fixed string.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DynamicLeverageRepository");

        public override void Dispose()
        {
            // Unregistering stops change events from reaching a disposed repository.
            Communicator.UnregisterCallback<ProtoDynamicLeverageChangedEvent>(OnDynamicLeverageChanged);

            base.Dispose();
        }
    }
}
