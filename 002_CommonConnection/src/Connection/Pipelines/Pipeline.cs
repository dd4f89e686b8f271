using System.Collections.Generic;
using Common.Connection.Connection.Channel;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Runs a message through the handlers in the order they were added. Outbound messages leave
    /// the last outbound handler for the network channel; inbound messages enter at the first
    /// inbound handler, and a message passed on by the last one is disposed if it owns anything.
    /// A handler that sends in the other direction starts the message at the head of that chain.
    /// </summary>
    public sealed class Pipeline : IPipeline
    {
        private readonly InboundHandlerContext[] _inboundContexts;
        private readonly OutboundHandlerContext[] _outboundContexts;
        private readonly ILogger _logger;
        private INetworkChannel _networkChannel;

        internal Pipeline(IReadOnlyList<IInboundHandler> inboundHandlers, IReadOnlyList<IOutboundHandler> outboundHandlers,
            ILogger logger)
        {
            _logger = logger;
            _inboundContexts = new InboundHandlerContext[inboundHandlers.Count];
            for (var i = 0; i < inboundHandlers.Count; i++)
            {
                _inboundContexts[i] = new InboundHandlerContext(this, inboundHandlers[i], i);
            }
            _outboundContexts = new OutboundHandlerContext[outboundHandlers.Count];
            for (var i = 0; i < outboundHandlers.Count; i++)
            {
                _outboundContexts[i] = new OutboundHandlerContext(this, outboundHandlers[i], i);
            }
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            SendInboundStreamFrom(0, message);
        }

        public void SetNetworkChannel(INetworkChannel networkChannel)
        {
            _networkChannel = networkChannel;
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            SendOutboundStreamFrom(0, message);
        }

        internal void SendInboundStreamFrom(int index, IInboundPipelineMessage message)
        {
            if (index < _inboundContexts.Length)
            {
                _inboundContexts[index].Handle(message);
                return;
            }
            _logger.Debug($"Inbound {message.GetType().Name} passed the last handler");
            message.DisposeIfDisposable();
        }

        internal void SendOutboundStreamFrom(int index, IOutboundPipelineMessage message)
        {
            if (index < _outboundContexts.Length)
            {
                _outboundContexts[index].Handle(message);
                return;
            }
            if (_networkChannel == null)
            {
                _logger.Warn($"No network channel set, outbound {message.GetType().Name} is dropped");
                message.DisposeIfDisposable();
                return;
            }
            _networkChannel.HandleOutboundStream(message);
        }
    }
}
