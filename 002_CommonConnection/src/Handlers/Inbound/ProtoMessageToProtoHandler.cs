/*
 * Inbound handler: it takes ReceivedProtoMessagePipelineMessage envelopes, finds the payload type
 * through the mapper and deserializes the payload with the serializer. It then passes a
 * ReceivedResponseOrEventPipelineMessage to the next handler. ServerRequest and PipelineManager
 * match on that message type further down the chain.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Serialization;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Replaces a received envelope by the object it carries, with the envelope's client message id
    /// as command id (none when empty). An envelope whose payload type the mapper does not know is
    /// logged and dropped; other messages pass through.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IProtoMessageToProtoHandler))]
    public class ProtoMessageToProtoHandler : IProtoMessageToProtoHandler
    {
        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoMessageSerializer _protoMessageSerializer;

        /// <summary>
        /// The mapper decides which payload types are known. The serializer turns a known payload
        /// into an object of that type.
        /// </summary>
        public ProtoMessageToProtoHandler(IProtoMessageMapper protoMessageMapper,
                                          IProtoMessageSerializer protoMessageSerializer,
                                          ILogger logger)
        {
            _protoMessageMapper = protoMessageMapper;
            _protoMessageSerializer = protoMessageSerializer;
            _logger = logger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            // Any other inbound message is passed on unchanged to the next handler.
            if (!(message is ReceivedProtoMessagePipelineMessage received))
            {
                context.SendInboundStream(message);
                return;
            }

            var protoMessage = received.ProtoMessage;
            var messageType = _protoMessageMapper.GetTypeByPayloadType(protoMessage.PayloadType);
            if (messageType == null)
            {
                _logger.Warn("Message with payload type {0} is not recognized.", protoMessage.PayloadType);
                // Returning without sending ends the message here. No later handler, including a
                // waiting request, hears of it.
                return;
            }

            // Exceptions thrown while deserializing are not caught in this method.
            var protoObject = _protoMessageSerializer.DeserializeProtoObject(protoMessage, messageType);
            // An empty id becomes null, so a message with no client id carries a null command id.
            var cmdId = string.IsNullOrEmpty(protoMessage.ClientMsgId) ? null : protoMessage.ClientMsgId;
            context.SendInboundStream(new ReceivedResponseOrEventPipelineMessage(protoObject, cmdId));
        }
    }
}
