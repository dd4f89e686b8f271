using Common.Connection.Connection.PipelineFactories;

namespace Common.Infrastructure.Connection.PipelineFactories
{
	/// <summary>
	/// Builds the pipeline of the connection to the trading server.
	/// </summary>
	public interface ITradingPipelineFactory : IPipelineFactory
	{
	}
}
