/*
 * Requests the server time and reports each response as a DateTime. The request is sent without a
 * subscription. A callback registered at construction converts the response's Unix milliseconds
 * and raises ServerTimeReceived. Readiness is inherited from the server communicator through the
 * base wrapper.
 */
using Common.Container.Helpers.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Time;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Framework.Extension;
using Core.Framework.Extension.Time;
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Time
{
    [Export(InstanceKind.PerDependency, typeof(ITimeSynchronizeStrategy))]
    public class TimeSynchronizeStrategy : ReadyStatusWrapper, ITimeSynchronizeStrategy
    {
        public event Action<DateTime> ServerTimeReceived;

        private readonly IServerCommunicator _serverCommunicator;

        public TimeSynchronizeStrategy(IServerCommunicator serverCommunicator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _serverCommunicator.RegisterCallback<ProtoServerTimeRes>(OnServerDateTimeResponse);
        }

        public void SendRequestServerTime()
        {
            _serverCommunicator.SendRequestWithoutSubscription(new ProtoServerTimeReq());
        }

        /// <summary>
        /// Responses are not matched to requests. Every ProtoServerTimeRes received raises the
        /// event, and cmdId is ignored.
        /// </summary>
        private void OnServerDateTimeResponse(ProtoServerTimeRes protoServerTimeRes, string cmdId)
        {
            ServerTimeReceived.Raise(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoServerTimeRes.TimeInMillis));
        }

        public override void Dispose()
        {
            // The callback is unregistered before the base wrapper is disposed.
            _serverCommunicator.UnregisterCallback<ProtoServerTimeRes>(OnServerDateTimeResponse);
            base.Dispose();
        }
    }
}
