/*
 * Hands out protobuf positions and orders through get-and-clear calls, each returning a read-only
 * collection. It also raises an argument-free TradesReceived event.
 */
using System;
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public interface IProtoReadyTradesListProvider
    {
        IReadOnlyCollection<ProtoPosition> GetAndClearProtoPositions();
        IReadOnlyCollection<ProtoOrder> GetAndClearProtoOrders();

        event Action TradesReceived;
    }
}
