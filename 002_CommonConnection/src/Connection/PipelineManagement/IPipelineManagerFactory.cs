/*
 * Creates a pipeline manager for a named connection. Both type parameters are covariant.
 */
using Common.Connection.Connection.PipelineFactories;

namespace Common.Connection.Connection.PipelineManagement;

public interface IPipelineManagerFactory<out TPipelineFactory, out TPipelineManager>
    where TPipelineFactory : IPipelineFactory
    where TPipelineManager : IPipelineManager
{
    TPipelineManager Create(string connectionName);
}
