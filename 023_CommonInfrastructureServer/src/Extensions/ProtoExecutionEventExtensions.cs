/*
 * Treats an execution event as a position close when its deal exists and has close position
 * details. A null deal gives false.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoExecutionEventExtensions
    {
        public static bool IsClosePositionEvent(this ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.Deal?.ClosePositionDetail != null;
        }
    }
}
