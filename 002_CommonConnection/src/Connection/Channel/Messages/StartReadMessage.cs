/*
 * Outbound pipeline signal that carries no data and asks for reading to start.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class StartReadMessage : IOutboundPipelineMessage
{
}
