/*
 * Builds a NetworkChannel for a given pipeline. Every channel it creates shares this single
 * instance's socket exception handler, SSL connection factory and buffer pool, while each channel
 * gets its own logger.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Factories;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Connection.Services;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Instrumentation;

namespace Common.Infrastructure.Connection.Channel
{
    [Export(InstanceKind.Single, typeof(INetworkChannelFactory))]
    public class NetworkChannelFactory : INetworkChannelFactory
    {
        private readonly ISocketExceptionHandler _socketExceptionHandler;
        private readonly ISslConnectionFactory _sslConnectionFactory;
        private readonly IBufferPoolService _bufferPoolService;

        public NetworkChannelFactory(ISocketExceptionHandler socketExceptionHandler,
            ISslConnectionFactory sslConnectionFactory, IBufferPoolService bufferPoolService)
        {
            _socketExceptionHandler = socketExceptionHandler;
            _sslConnectionFactory = sslConnectionFactory;
            _bufferPoolService = bufferPoolService;
        }

        public INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory)
        {
            // The logger name joins the class name with an id from RuntimeIdProvider.GenerateId,
            // called once per Create, so log lines from different channels can be told apart.
            ILogger logger = loggerFactory.GetLogger($"{nameof(NetworkChannel)}#{RuntimeIdProvider.GenerateId()}");
            return new NetworkChannel(pipeline, _sslConnectionFactory, _socketExceptionHandler, _bufferPoolService,
                logger);
        }
    }
}
