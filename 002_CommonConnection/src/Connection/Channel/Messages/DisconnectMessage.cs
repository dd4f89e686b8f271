/*
 * Outbound pipeline request to disconnect, with no payload.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class DisconnectMessage : IOutboundPipelineMessage
{
}
