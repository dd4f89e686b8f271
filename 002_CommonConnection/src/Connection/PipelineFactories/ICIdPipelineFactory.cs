namespace Common.Connection.Connection.PipelineFactories;

/// <summary>
/// Builds the pipeline of the connection to the CId hub.
/// </summary>
public interface ICIdPipelineFactory : IPipelineFactory
{
}
