namespace Common.Connection.Connection.Channel;

/// <summary>
/// A message travelling the pipeline outbound, from the sender to the network channel.
/// </summary>
public interface IOutboundPipelineMessage
{
}
