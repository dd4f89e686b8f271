/*
 * Loads GSL schedules from the server on demand and caches them by id. GetScheduleById answers
 * from an in-flight request or from the cache before sending a new request, so concurrent callers
 * for one id share a single promise. Server change events refresh only schedules that are already
 * cached. Any change in the communicator's readiness empties the cache, so schedules are fetched
 * again.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols.GSL;
using Mobile.Domain.Symbols;
using Common.Infrastructure.Symbols;

namespace Mobile.Infrastructure.Symbols
{
    [Export(InstanceKind.Single, typeof(IGslScheduleRepository))]
    public class GslScheduleRepository : ReadyStatusWrapper, IGslScheduleRepository
    {
        /// <summary>
        /// Requests still awaiting a response, keyed by schedule id. An entry is removed when its
        /// request completes, whether it succeeded or failed.
        /// </summary>
        private readonly Dictionary<long, Promise<GetScheduleResult>> _pendingPromises = new Dictionary<long, Promise<GetScheduleResult>>();
        private readonly Dictionary<long, GSLSchedule> _schedulesDictionary = new Dictionary<long, GSLSchedule>();
        
        private readonly IGslScheduleTranslator _gslScheduleTranslator;
        private readonly IServerCommunicator _serverCommunicator;

        public GslScheduleRepository(IServerCommunicator serverCommunicator, IGslScheduleTranslator gslScheduleTranslator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _gslScheduleTranslator = gslScheduleTranslator;
            
            _serverCommunicator.RegisterCallback<ProtoGSLScheduleChangedEvent>(HandleGslScheduleChangedEvent);
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        public IPromise<GetScheduleResult> GetScheduleById(long scheduleId)
        {
            Promise<GetScheduleResult> getScheduleResultPromise;
            // Checked before the cache, so while a request is running every caller receives the
            // same promise.
            if (_pendingPromises.TryGetValue(scheduleId, out getScheduleResultPromise))
            {
                return getScheduleResultPromise;
            }
            
            if (_schedulesDictionary.ContainsKey(scheduleId))
            {
                return Promise.WithResult(new GetScheduleResult(_schedulesDictionary[scheduleId]));
            }

            // Registered as pending before sending, so a second call that arrives before the
            // response joins this promise instead of sending again.
            Promise<GetScheduleResult> promise = new Promise<GetScheduleResult>();
            _pendingPromises[scheduleId] = promise;

            ProtoTraderGetGSLScheduleReq protoMessage = new ProtoTraderGetGSLScheduleReq {ScheduleId = (ulong) scheduleId};
            _serverCommunicator.SendRequestAsPromise(protoMessage)
                .OnSuccess(response =>
                {
                    ProtoTraderGetGSLScheduleRes protoMessageResponse = (ProtoTraderGetGSLScheduleRes) response.Response;

                    // On success the schedule is cached before the promise completes, so callers
                    // reacting to completion find it in the cache. A failure completes with the
                    // error and caches nothing, so the next call retries.
                    GSLSchedule symbolSchedule = _gslScheduleTranslator.ToDomain(protoMessageResponse.Schedule);
                    _schedulesDictionary[scheduleId] = symbolSchedule;
                    promise.RaiseCompleted(new GetScheduleResult(symbolSchedule));
                }).OnFailure(response => { promise.RaiseCompleted(new GetScheduleResult(response.Error)); })
                .OnCompleted(response => { _pendingPromises.Remove(scheduleId); });

            return promise;
        }

        private void HandleGslScheduleChangedEvent(ProtoGSLScheduleChangedEvent scheduleChangedEvent, string messageId)
        {
            long scheduleId = scheduleChangedEvent.Schedule.ScheduleId;
            // Events for schedules that were never requested are ignored. A cached schedule is
            // updated through UpdateFrom, so the dictionary keeps the same instance.
            if (_schedulesDictionary.GetItemOrDefault(scheduleId) != null)
            {
                GSLSchedule gslSchedule = _gslScheduleTranslator.ToDomain(scheduleChangedEvent.Schedule);
                _schedulesDictionary[scheduleId].UpdateFrom(gslSchedule);
            }
        }

        public override void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoGSLScheduleChangedEvent>(HandleGslScheduleChangedEvent);
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
            base.Dispose();
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Pending requests are left in place; only completed schedules are discarded.
            _schedulesDictionary.Clear();
        }
    }
}
