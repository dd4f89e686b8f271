/*
 * Marker interface adding no members to IPipelineFactory, so it can be injected by type.
 */
namespace Common.Connection.Connection.PipelineFactories;

public interface IServerProxyLatencyMeasurePipelineFactory : IPipelineFactory
{
}
