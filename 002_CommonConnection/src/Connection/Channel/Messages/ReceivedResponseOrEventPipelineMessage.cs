/*
 * Inbound pipeline message that carries a decoded response or event object and its optional
 * command id.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class ReceivedResponseOrEventPipelineMessage : IInboundPipelineMessage
{
    public ReceivedResponseOrEventPipelineMessage(object responseOrEvent, string cmdId = null)
    {
        CmdId = cmdId;
        ResponseOrEvent = responseOrEvent;
    }

    public object ResponseOrEvent { get; }
    public string CmdId { get; }
}
