/*
 * Picks the most specific error text from an execution event. The event's own error code comes
 * first, then the attached deal's reject reason, and otherwise an empty string.
 */
namespace Common.Infrastructure.Server.Trading
{
    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IProtoExecutionEventErrorExtractor))]
    public class ProtoExecutionEventErrorExtractor : IProtoExecutionEventErrorExtractor
    {
        public string Extract(ProtoExecutionEvent executionEvent)
        {
            if (executionEvent.ShouldSerializeErrorCode())
            {
                return executionEvent.ErrorCode;
            }

            // Deal is checked for null because it is only consulted when the event carries no
            // error code.
            if (executionEvent.Deal != null && executionEvent.Deal.ShouldSerializeRejectReason())
            {
                return executionEvent.Deal.RejectReason;
            }

            return string.Empty;
        }
    }
}
