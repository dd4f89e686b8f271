/*
 * Raises an event that carries a protobuf execution event once it has been handled.
 */
using System;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Orders
{
    public interface IOrderRepositoryJournalEventsProvider
    {
        event Action<ProtoExecutionEvent> ExecutionEventHandled;
    }
}
