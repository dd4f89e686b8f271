namespace Common.Connection.Connection.Channel;

/// <summary>
/// A message travelling the pipeline inbound, from the network channel to the final handler.
/// </summary>
public interface IInboundPipelineMessage
{
}
