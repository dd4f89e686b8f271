/*
 * Requests the ready-trades list from the server. It does so on construction when the communicator
 * is already ready, and again on each Ready event. Each response's positions and pending orders
 * are stored, and TradesReceived is raised. Consumers take the stored lists through the
 * GetAndClear methods. Each of these hands over what is stored and resets it to empty, so a second
 * call before the next response returns an empty collection.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    [Export(InstanceKind.Single, typeof(IProtoReadyTradesListProvider))]
    public class ProtoReadyTradesListProvider : IProtoReadyTradesListProvider
    {
        private readonly IServerCommunicator _serverCommunicator;
        private IReadOnlyCollection<ProtoPosition> _protoPositions = Array.Empty<ProtoPosition>();
        private IReadOnlyCollection<ProtoOrder> _protoOrders = Array.Empty<ProtoOrder>();

        public event Action TradesReceived;

        public ProtoReadyTradesListProvider(IServerCommunicator serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;

            _serverCommunicator.Ready += OnServerCommunicatorReady;
            _serverCommunicator.RegisterCallback<ProtoReadyTradesListRes>(OnTradesLostResponse);

            // Covers a communicator that was ready before this subscription; otherwise the first
            // request waits for the next Ready event.
            if (_serverCommunicator.IsReady)
            {
                RequestTrades();
            }
        }

        public void Dispose()
        {
            _serverCommunicator.Ready -= OnServerCommunicatorReady;
            _serverCommunicator.UnregisterCallback<ProtoReadyTradesListRes>(OnTradesLostResponse);
        }

        private void OnTradesLostResponse(ProtoReadyTradesListRes protoReadyTradesListRes, string cmdId)
        {
            // Each response replaces both stored lists, so data not yet taken by a consumer is
            // dropped rather than merged.
            _protoPositions = protoReadyTradesListRes.Position;
            _protoOrders = protoReadyTradesListRes.PendingOrder;
            TradesReceived.Raise();
        }

        private void OnServerCommunicatorReady()
        {
            RequestTrades();
        }

        private void RequestTrades()
        {
            _serverCommunicator.SendRequest(new ProtoReadyTradesListReq());
        }

        public IReadOnlyCollection<ProtoPosition> GetAndClearProtoPositions()
        {
            // The swap hands the current collection to the caller and leaves an empty array for
            // the next call.
            var result = _protoPositions;
            _protoPositions = Array.Empty<ProtoPosition>();
            return result;
        }

        public IReadOnlyCollection<ProtoOrder> GetAndClearProtoOrders()
        {
            var result = _protoOrders;
            _protoOrders = Array.Empty<ProtoOrder>();
            return result;
        }
    }
}
