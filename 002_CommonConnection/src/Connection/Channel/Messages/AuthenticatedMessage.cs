/*
 * Inbound pipeline signal that carries no data and marks authentication.
 */
namespace Common.Connection.Connection.Channel.Messages;

public class AuthenticatedMessage : IInboundPipelineMessage
{
}
