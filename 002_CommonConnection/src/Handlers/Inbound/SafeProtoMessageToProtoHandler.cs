using System;
using System.Collections.Generic;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Runs the wrapped handler and logs what it throws instead of failing the pipeline; the
    /// messages it produced are passed on only after it returned, so failures of the handlers
    /// behind still go up as before.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISafeProtoMessageToProtoHandler), typeof(IInboundHandler))]
    public class SafeProtoMessageToProtoHandler : ISafeProtoMessageToProtoHandler
    {
        private readonly IProtoMessageToProtoHandler _protoMessageToProtoHandler;
        private readonly ILogger _logger;

        public SafeProtoMessageToProtoHandler(IProtoMessageToProtoHandler protoMessageToProtoHandler, ILogger logger)
        {
            _protoMessageToProtoHandler = protoMessageToProtoHandler;
            _logger = logger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            var collectingContext = new CollectingContext(context);
            try
            {
                _protoMessageToProtoHandler.HandleInboundStream(collectingContext, message);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, $"Failed to convert {message.GetType().Name}, the message is skipped");
                return;
            }
            foreach (var inboundMessage in collectingContext.InboundMessages)
            {
                context.SendInboundStream(inboundMessage);
            }
        }

        /// <summary>
        /// Holds back inbound sends; outbound sends go on at once.
        /// </summary>
        private sealed class CollectingContext : IInboundHandlerContext
        {
            private readonly IInboundHandlerContext _context;

            public CollectingContext(IInboundHandlerContext context)
            {
                _context = context;
            }

            public List<IInboundPipelineMessage> InboundMessages { get; } = new List<IInboundPipelineMessage>();

            public void SendInboundStream(IInboundPipelineMessage message)
            {
                InboundMessages.Add(message);
            }

            public void SendOutboundStream(IOutboundPipelineMessage message)
            {
                _context.SendOutboundStream(message);
            }
        }
    }
}
