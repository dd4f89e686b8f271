/*
 * Outbound pipeline message that carries a ProtoMessage to be sent.
 */
using Core.Connection.Protobuf.Common;

namespace Common.Connection.Connection.Channel.Messages;

public class SendProtoMessagePipelineMessage : IOutboundPipelineMessage
{
    public SendProtoMessagePipelineMessage(ProtoMessage protoMessage)
    {
        ProtoMessage = protoMessage;
    }

    public ProtoMessage ProtoMessage { get; }
}
