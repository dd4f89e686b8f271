/*
 * Inbound pipeline message that carries one ProtoMessage received from the wire.
 */
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.Channel.Messages;

public class ReceivedProtoMessagePipelineMessage : IInboundPipelineMessage
{
    public ReceivedProtoMessagePipelineMessage(ProtoMessage protoMessage)
    {
        ProtoMessage = protoMessage;
    }

    public ProtoMessage ProtoMessage { get; }
}
