/*
 * Inbound pipeline notice of disconnection, with no payload.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class DisconnectedMessage : IInboundPipelineMessage
{
}
