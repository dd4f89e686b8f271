/*
 * Creates pipeline managers for named connections. Every manager it makes gets the same injected
 * TPipelineFactory instance. The container factory builds each manager from that pipeline factory
 * and the connection name.
 */
using Common.Connection.Connection.PipelineFactories;
using Core.Container;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// Gives managers whose pipelines come from the one pipeline factory of type TPipelineFactory.
    /// </summary>
    public class PipelineManagerFactory<TPipelineFactory, TPipelineManager> : IPipelineManagerFactory<TPipelineFactory, TPipelineManager>
        where TPipelineFactory : IPipelineFactory
        where TPipelineManager : IPipelineManager
    {
        private readonly IFactory<IPipelineFactory, string, TPipelineManager> _pipelineManagerFactory;
        private readonly TPipelineFactory _pipelineFactory;

        public PipelineManagerFactory(TPipelineFactory pipelineFactory,
            IFactory<IPipelineFactory, string, TPipelineManager> pipelineManagerFactory)
        {
            _pipelineFactory = pipelineFactory;
            _pipelineManagerFactory = pipelineManagerFactory;
        }

        public TPipelineManager Create(string connectionName)
        {
            // The pipeline factory is passed as IPipelineFactory together with the name, which the
            // manager receives as its connection name.
            return _pipelineManagerFactory.Create(_pipelineFactory, connectionName);
        }
    }
}
