/*
 * Outbound pipeline message that carries a request object and its optional command id.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class SendRequestMessage : IOutboundPipelineMessage
{
    public SendRequestMessage(object protoRequest, string cmdId = null)
    {
        CmdId = cmdId;
        ProtoRequest = protoRequest;
    }

    public object ProtoRequest { get; }

    public string CmdId { get; }
}
